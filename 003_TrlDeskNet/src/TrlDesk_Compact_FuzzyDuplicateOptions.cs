/*
 * Finds possible duplicate voters by giving each loaded row a match key and counting the rows that
 * share it. ActionProcess first makes sure sqlvoter has the needed columns. It then walks the rows
 * and builds each key from leading characters of last name, first name and street, plus optional
 * middle name, voter number and birth date, or from the email address alone. A second pass sorts
 * by key, counts equal keys with FindRows, stores the count and marks unmatched rows as not
 * included. PrepareControls builds the options, and OnCheckEmail disables those that email-only
 * mode ignores.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FuzzyDuplicateOptions : TrlDesk_Panel_Process
    {

        ExtDesk_CheckBox ctlIncludeBirthday;
        ExtDesk_CheckBox ctlIncludeMiddleName;
        ExtDesk_CheckBox ctlIncludeSOS;
        ExtDesk_CheckBox ctlEmail;
        ExtDesk_NumericUpDown ctlPortionOfAddress;
        ExtDesk_NumericUpDown ctlPortionOfFirstName;
        ExtDesk_NumericUpDown ctlPortionOfLastName;
        ExtDesk_RichTextBox ctlExplanation; 

        /// <summary>
        /// The voter table must be set before ActionProcess. ActionProcess loads missing columns
        /// into it and writes the derived key, the count and the Include value into its rows.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlCore_SqlTable_Voter sqlvoterduplicate;
        /// <summary>
        /// Reset to 0 at the start of ActionProcess. It rises by one for each row whose key is
        /// shared with at least one other row, so three rows with one key add 3.
        /// </summary>
        public int IntPossibleDuplicates=0; 

        /// <summary>
        /// After ActionProcess, this is a view of sqlvoter's current rows sorted by the derived
        /// key.
        /// </summary>
        public DataView Dataview = null;

        public TrlDesk_Compact_FuzzyDuplicateOptions(TrlCore_Context context, ExtDesk_Form frmPar)
            : base(context, frmPar)
        {
            this.WindowId = 51688;
            this.WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int a1, b1, c1;
            int iAddressDisplayId = 0;
            IntPossibleDuplicates = 0;
            bool blnEmailOnly = false;
            bool blnIncludeBirthday = false;
            bool blnIncludeMiddleName = false;
            bool blnSOSVoterId = false;
          
            string strCount;
            
            DataView dv;
            DataRow dr;
            DataRowView[] foundRows;

            string[] matches = new string[1] ;

            string strSQL;

            string strLast,strFirst, strMiddle, strSOS, strString, strAddr, strEmail;
            DateTime dt; 

            if (this.ctlEmail.Checked==true)
            {
                blnEmailOnly = true;
            }

            if (this.ctlIncludeBirthday.Checked == true)
            {
                blnIncludeBirthday = true;
            }

            if (this.ctlIncludeMiddleName.Checked == true)
            {
                blnIncludeMiddleName = true;
            }

            if (this.ctlIncludeSOS.Checked == true)
            {
                blnSOSVoterId = true;
            }


            // Columns are requested between EnsureDataPresentOpen and EnsureDataPresentClose. If
            // that load is cancelled, the method returns Cancel before any row is changed.
            this.sqlvoter.EnsureDataPresentOpen();

            this.sqlvoter.EnsureSelected(this.sqlvoter.ContactId);
            this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
            this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
            this.sqlvoter.EnsureSelected(this.sqlvoter.DeDupeStringDerived);
            this.sqlvoter.EnsureSelected(this.sqlvoter.DeDupeCount);
            this.sqlvoter.EnsureSelected(this.sqlvoter.AddressDefaultDisplayId);
            this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressDefaultDisplay.Street);

            // Email-only mode turns off the middle name, birthday and voter number options even if
            // their boxes were checked.
            if (blnEmailOnly == true)
            {
                this.sqlvoter.EnsureSelected(this.sqlvoter.EmailAddress);
                blnIncludeBirthday = false;
                blnSOSVoterId = false;
                blnIncludeMiddleName = false;
            }

            if (blnIncludeMiddleName==true)
            {
                this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
            }

            if (blnIncludeBirthday == true)
            {
                this.sqlvoter.EnsureSelected(this.sqlvoter.BirthDate);
            }

            if (blnSOSVoterId == true)
            {
                this.sqlvoter.EnsureSelected(this.sqlvoter.VoterNumber);
            }

            this.sqlvoter.EnsureDataPresentClose();

            if (this.sqlvoter.EnsureDataPresentCancelled == true)
            {
                return DialogResult.Cancel;
            }

            // Fill derived fields         
            string strSort;
            // The first pass visits CurrentRows in last name, first name, street order.
            strSort = sqlvoter.LastName.SqlGridColName + "," + 
                      sqlvoter.FirstName.SqlGridColName + "," + 
                      sqlvoter.sqladdressDefaultDisplay.Street.SqlGridColName;
            Dataview =
                        new DataView(this.sqlvoter.dtable, "", strSort, DataViewRowState.CurrentRows);

            // Progress steps once per row. Cancelling returns Cancel, leaving keys already written
            // for the rows processed so far.
            this.ProgressOpen(Dataview.Count);
            a1 = 0;
            while (a1 < Dataview.Count)
            {
                this.ProgressStep();

                if (this.ProgressForm.Cancel == true)
                {
                    return DialogResult.Cancel;
                }

                // The status text refreshes every 1000 rows: at 0, 1000, 2000 and so on.
                if (a1 % 1000 == 0)
                {
                    strCount = "Analyzing data for recognition of possible duplicates -- " +
                               a1.ToString() + " " + context.global.VoterTitlePlural +
                                " processed.";
                    this.ProgressMessage(strCount);
                }

                dv = Dataview;
                dr = dv[a1].Row;
                // In email-only mode, a row with an empty email address is skipped and gets no new
                // key and no count reset.
                if (blnEmailOnly == true)
                {
                    strEmail = (string)dr[this.sqlvoter.EmailAddress.SqlGridColName];
                    if (strEmail == "")
                    {
                        a1++;
                        continue;
                    }
                }

                strFirst = (string)dr[this.sqlvoter.FirstName.SqlGridColName];
                strLast = (string)dr[this.sqlvoter.LastName.SqlGridColName];
                strString = "";
                if (blnEmailOnly == true)
                    strString = "";
                else
                {
                    // The two branches together take min(length, portion) characters, and an empty
                    // name adds nothing. With the defaults of 6, 3 and 8, the values Smith,
                    // Jonathan and 123 Main Street give Smith + Jon + 123 Main.
                    b1 = strLast.Length;
                    c1 = (int)this.ctlPortionOfLastName.Value;
                    if (b1 >= c1)
                        strString = strLast.Substring(0, c1);
                    else
                        if ((b1 < c1) && (b1 > 0))
                        strString = strLast.Substring(0, b1);

                }

                // In email-only mode the key is reset to empty here, so only the email address is
                // appended below.
                if (blnEmailOnly == true)
                    strString = "";
                else
                {
                    b1 = strFirst.Length;
                    c1 = (int)this.ctlPortionOfFirstName.Value;
                    if (b1 >= c1)
                        strString += strFirst.Substring(0, c1);
                    else
                        if ((b1 < c1) && (b1 > 0))
                        strString += strFirst.Substring(0, b1);
                }

                // The middle name, the voter number and the email are appended whole, not cut to a
                // set length.
                if (blnIncludeMiddleName == true)
                {
                    strMiddle = (string)dr[this.sqlvoter.MiddleName.SqlGridColName];
                    strString += strMiddle;
                }

                if (blnEmailOnly == true)
                {
                    strEmail = (string)dr[this.sqlvoter.EmailAddress.SqlGridColName];
                    strString += strEmail;
                }
                if (blnSOSVoterId == true)
                {
                    strSOS = (string)dr[this.sqlvoter.VoterNumber.SqlGridColName];
                    strString += strSOS;
                }

                // A birth date adds eight digits in yyyyMMdd form. A null date adds nothing.
                if (blnIncludeBirthday == true)
                {
                    if (dr[this.sqlvoter.BirthDate.SqlGridColName] != System.DBNull.Value)
                    {
                        dt = (DateTime)dr[this.sqlvoter.BirthDate.SqlGridColName];
                        strString += dt.ToString("yyyyMMdd");
                    }
                }
 
                // The street portion is added only when the default display address id is a
                // positive int. In email-only mode it is skipped.
                if (dr[this.sqlvoter.AddressDefaultDisplayId.SqlGridColName]  is int)
                    iAddressDisplayId = (int)dr[this.sqlvoter.AddressDefaultDisplayId.SqlGridColName];
                if (iAddressDisplayId > 0)
                {
                    c1 = (int)this.ctlPortionOfAddress.Value;
                    strAddr = (string)dr[this.sqlvoter.sqladdressDefaultDisplay.Street.SqlGridColName];
                    b1 = strAddr.Length;
                    if (blnEmailOnly == true)
                    {
                    }
                    else
                    {
                        if (b1 >= c1)
                            strString += strAddr.Substring(0, c1);
                        else
                            if ((b1 < c1) && (b1 > 0))
                            strString += strAddr.Substring(0, b1);
                    }
                }

                // Spaces and apostrophes are removed after the key is built. For example,
                // SmithJon123 Main becomes SmithJon123Main, and O'Neil matches ONeil.
                strString = strString.Replace(" ", "");
                strString = strString.Replace("'", "");

                dr[this.sqlvoter.DeDupeStringDerived.SqlGridColName] =
                                                             strString;
                // The count is reset to 0 so that the second pass starts from a clean state.
                dr[this.sqlvoter.DeDupeCount.SqlGridColName] = 0;

                a1++;
            }

         
            // DataView.FindRows searches on the Sort column, so the view must be sorted by the
            // derived key before the counting pass.
            strSQL = sqlvoter.DeDupeStringDerived.SqlGridColName;
            Dataview.Sort = strSQL;
            this.ProgressReset(Dataview.Count);
            a1 = 0;
            while (a1 < Dataview.Count)
            {
                this.ProgressStep();

                if (this.ProgressForm.Cancel == true)
                {
                    return DialogResult.Cancel;
                }

                if (a1 % 1000 == 0)
                {
                    strCount = "Counting possible duplicates -- " +
                               a1.ToString() + " " + context.global.VoterTitlePlural +
                                " processed.";
                    this.ProgressMessage(strCount);
                }


                ExtCore_Application.DoEvents(context);

                #region Loop and Analyze

                dv = Dataview;
                dr = dv[a1].Row;
                 

                if ((int)dr[this.sqlvoter.DeDupeCount.SqlGridColName] > 0)
                {
                    // Skip, we counted already for this one during FIND operation. 
                    a1++;
                    continue;
                }
             

                strSQL = (string)dr[this.sqlvoter.DeDupeStringDerived.SqlGridColName];
              
                matches[0] = strSQL;

                // An empty key is never matched or counted.
                if (strSQL == "")
                {
                    a1++;
                    continue;
                }
              
                // FindRows returns the current row as well, so a length above 1 means at least one
                // other row has the same key.
                foundRows = dv.FindRows(matches);   // Gets all rows where string is same

                if (foundRows.Length > 1)
                {
                    // A matched row gets its group size, for example 2 for a pair. A row with a
                    // unique key gets Include set to false and keeps a count of 0.
                    dr[this.sqlvoter.DeDupeCount.SqlGridColName] = foundRows.Length;
                    IntPossibleDuplicates++;
                }
                else
                {
                    dr[this.sqlvoter.Include.SqlGridColName] = false; 
                }
                #endregion

                a1++;
            }


            return DialogResult.OK;

        }


        public static void Launch(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter, 
                        ExtDesk_Form frmParent)
        {
        }

        /// <summary>
        /// Turns the explanation, the three option boxes and the three length boxes on or off
        /// together as the email box changes. ActionProcess ignores those options in email-only
        /// mode either way.
        /// </summary>
        public void OnCheckEmail(object sender, EventArgs evArgs)
        {
            if (this.ctlEmail.Checked==true)
            {
                this.ctlExplanation.Enabled = false;
                this.ctlIncludeBirthday.Enabled = false;
                this.ctlIncludeMiddleName.Enabled = false;
                this.ctlIncludeSOS.Enabled = false;
                this.ctlPortionOfAddress.Enabled = false;
                this.ctlPortionOfFirstName.Enabled = false;
                this.ctlPortionOfLastName.Enabled = false; 
            }
            else
            {
                this.ctlExplanation.Enabled = true;
                this.ctlIncludeBirthday.Enabled = true;
                this.ctlIncludeMiddleName.Enabled = true;
                this.ctlIncludeSOS.Enabled = true;
                this.ctlPortionOfAddress.Enabled = true;
                this.ctlPortionOfFirstName.Enabled = true;
                this.ctlPortionOfLastName.Enabled = true; 

            }
        }

        /// <summary>
        /// Builds one option group. The explanation and labels are fixed text, and the length boxes
        /// start at 8 for the address, 6 for the last name and 3 for the first name.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            string strUsers;
            strUsers = "SybeTro's merge tools are based on exact matches of name and address and birthday etc.  " +
                        "However, sometimes the addresses are not exactly the same.  \n\n" + 
                        "Comparing the addresses below you can see that they are the same, but our normal merging process " +
                        "would not see them as indentical.\n\n" + 
                        "  123 Main Street, Apt 101\n" +
                        "  123 Main St Apt 101\n\n" +
                        "The default tie breaker process includes last name, first name, and the first 8 characters of the " +
                        "address.  " +
                        "You may optionally include middle name, birthday and voter" +
                        " election board Voter Number to your tie breaker criteria."; 

            this.Text = "Set Column to Search For Possible Duplicates";

            layout.OpenColumn();


            layout.OpenGroup("Tie Breaker Options");

            this.ctlExplanation=layout.CreateRichTextBox(400, 165, true);
            this.ctlExplanation.Text = strUsers;


            layout.CreateLabel("When evaluating for duplicates...", 300, true);
            this.ctlIncludeMiddleName =
                    layout.CreateCheckBox("...include middle name.", 350, true);

            this.ctlIncludeBirthday =
                    layout.CreateCheckBox("...include birthdays.", 350, true);
            this.ctlIncludeSOS =
                   layout.CreateCheckBox("...include election board voter number (SOS #).", 350, true);
            
            layout.NewLine();
            this.ctlPortionOfAddress =
                layout.CreateNumericUpDown(null, 40, false);
            this.ctlPortionOfAddress.Value = 8;
            layout.CreateLabel(" Number of characters of the address to include (default=8).", 350, true);
            layout.NewLine();


            this.ctlPortionOfLastName =
              layout.CreateNumericUpDown(null, 40, false);
            // The last and first name lengths are capped at 255; the address box keeps the
            // control's own default limits.
            this.ctlPortionOfLastName.Maximum = 255;
            this.ctlPortionOfLastName.Value = 6;
            layout.CreateLabel(" Number of characters of the last name to include (default=255).", 350, true);
            layout.NewLine();


            this.ctlPortionOfFirstName =
              layout.CreateNumericUpDown(null, 40, false);
            this.ctlPortionOfFirstName.Maximum = 255;
            this.ctlPortionOfFirstName.Value = 3;
            layout.CreateLabel(" Number of characters of the first name to include (default=255).", 350, true);





            this.ctlEmail = layout.CreateCheckBox("Email ONLY, Primary Email only", 350, true);
            // OnCheckEmail is wired up only after every control it toggles has been created.
            this.ctlEmail.RegisterCheckedChanged(this.OnCheckEmail); 

            layout.CloseGroup();
            layout.CloseColumn();


          
        }


        public override void VerifyParameters()
        {
        }
    }

}
