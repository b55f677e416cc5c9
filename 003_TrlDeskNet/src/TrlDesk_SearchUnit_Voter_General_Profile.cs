/*
 * Builds the voter Profile search panel and turns its Party, voter ID and voter number inputs into
 * a SQL WHERE fragment. Prepare must run before GetSql, because it creates the three controls that
 * GetSql reads. It lays them out in one of two ways: a two-column panel with a bold note about
 * jurisdiction fields, or, in NonProfit mode when political fields are hidden, a single column.
 * GetSql feeds each control's condition through SetWhere into one running string and passes that
 * through the base GetSql_Common. When the outcome is non-empty it flags the shared voter table as
 * used in the WHERE clause.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_SearchUnit_Voter_General_Profile : TrlDesk_SearchUnit
        {
        /// <summary>
        /// List of fixed string codes, created empty by the constructor and refilled only by
        /// Prepare_DurioBuzz.
        /// </summary>
        private ExtCore_ArrayList ArrayDurioBuzz;

        public ExtDesk_ComboBox ctlCD;
        public ExtDesk_ComboBox ctlLD;
        public ExtDesk_ComboBox ctlParty;
        public ExtDesk_ComboBox ctlPrecinctCode;
        public ExtDesk_ComboBox ctlPrecinctName;
        public ExtDesk_TextBox ctlCityCouncilDistrict;
        public ExtDesk_TextBox ctlCommissionerDistrict;
        public ExtDesk_TextBox ctlSchoolDistrict;
        public ExtDesk_TextBox ctlSD;
        public ExtDesk_TextBox ctlVoterId;
        public ExtDesk_TextBox ctlVoterNumber;
        public ExtDesk_TextBox ctlWard;

        /// <summary>
        /// Voter table handed in by the caller and shared with copies made by CreateNewInstance;
        /// GetSql reads its column definitions and sets its UsedInSQLWhere flag.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_SearchUnit_Voter_General_Profile(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
          : base(context)
            {
            ArrayDurioBuzz = new ExtCore_ArrayList(context);
            this.sqlvoter = sqlvoter;
            // Panel type number for this unit; the user-date and user-decimal units in this
            // document set 17651 and 17652.
            SearchPanelTypeId = 17650;
            SetWidth(563);
            }

        public override void Clear()
            {
            base.Clear();
            }

        /// <summary>
        /// Builds a fresh unit on the same context and voter table. Its controls are null until
        /// Prepare is called on it, so nothing typed into this instance carries over.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            ExtDesk_SearchUnit searchUnit;
            searchUnit = new TrlDesk_SearchUnit_Voter_General_Profile(context
              , sqlvoter);

            return searchUnit;
            }

        /// <summary>
        /// Each control builds its own condition from the matching voter column (Party, ContactId,
        /// VoterNumber). SetWhere receives it together with the running result by reference, so the
        /// three conditions accumulate in one string in this order.
        /// </summary>
        public override string GetSql()
            {
            string result = "";
            // Passed by reference to every SetWhere call, so whatever SetWhere records in it
            // carries from one condition to the next; this method never reads it.
            bool bIgnore1 = false;

            ExtCore_SqlTable.SetWhere(
                context
              , ctlParty.GetSql(sqlvoter.Party)
              , ref result
              , ref bIgnore1
              );

            ExtCore_SqlTable.SetWhere(
                context
              , ctlVoterId.GetSql(sqlvoter.ContactId)
              , ref result
              , ref bIgnore1
              );

            ExtCore_SqlTable.SetWhere(
                context
              , ctlVoterNumber.GetSql(sqlvoter.VoterNumber)
              , ref result
              , ref bIgnore1
              );

            // The combined string goes through the base class's common handling before the
            // emptiness check, so that check sees the final text.
            result = base.GetSql_Common(result);

            // The flag is set only when some condition survives; an all-empty panel leaves the
            // voter table's flag untouched.
            if (result != "")
                {
                sqlvoter.UsedInSQLWhere = true;
                }

            return result;
            }

        public override void Prepare()
            {
            // Both tests must hold to take the short layout: NonProfit mode and the committee
            // master's DisplayPoliticalFields turned off. The early return keeps Prolog and Epilog
            // from running twice.
            if (context.global.ApplMode == (long)TrlCore_Enum_ApplMode.NonProfit && !context.global.sqlcommitteeMaster.DisplayPoliticalFields.Data)
                {
                Prepare_NonProfit();
                return;
                }
            ExtDesk_Layout layout = Prepare_Prolog("Profile", ExtDesk_Icon.details24); // text
            layout.OpenColumn();

            // This group holds only an icon and an explanatory label, no inputs, so it adds
            // nothing to GetSql.
            ExtDesk_GroupBox groupbox = layout.OpenGroup("Political Jurisdiction Search Fields");

            ExtDesk_PictureBox Pic = layout.CreatePictureBox(24, 24);
            Pic.ImageExt = ExtDesk_Icon.stock_outgoing24;
            ExtDesk_Label label = layout.CreateLabel("In order to allow searching against addresses other than the main home address, jurisdiction search fields (CD, LD, Precinct, etc.) have been moved to the Address/District tab page.", 250, 80);

            layout.NewLine();

            layout.CloseGroup();
            // Bold styling is applied to the group box after the group is closed.
            groupbox.SetFontBold();

            layout.CloseColumn();
            // The second column creates the same three controls as Prepare_NonProfit, so GetSql
            // works the same after either layout.
            layout.OpenColumn();

            ctlParty = layout.CreateComboBox("Party", 95, 256);
            // The Party drop-down is filled from the database's Partys list.
            ctlParty.PrepareAutoFill(sqlvoter.sqldatabase.Partys);

            ctlVoterId = layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_VoterID, 95, 256);
            // Typing in the voter ID box is limited to numeric keys.
            ctlVoterId.RegisterKeyPress(ctlVoterId.OnKeyPress_NumericOnly);

            ctlVoterNumber = layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_SecOfStVoter, 95, 256);

            layout.CloseColumn();

            Prepare_Epilog();
            }

        /// <summary>
        /// Clears the list before adding, so each call leaves exactly the listed codes in this
        /// order rather than appending duplicates.
        /// </summary>
        public void Prepare_DurioBuzz()
            {
            ArrayDurioBuzz.Clear();
            ArrayDurioBuzz.Add("002Y");
            ArrayDurioBuzz.Add("002Z");
            ArrayDurioBuzz.Add("005");
            ArrayDurioBuzz.Add("006");
            ArrayDurioBuzz.Add("010");
            ArrayDurioBuzz.Add("011");
            ArrayDurioBuzz.Add("012");
            ArrayDurioBuzz.Add("013");
            ArrayDurioBuzz.Add("014");
            ArrayDurioBuzz.Add("016");
            ArrayDurioBuzz.Add("019");
            ArrayDurioBuzz.Add("020");
            ArrayDurioBuzz.Add("021");
            ArrayDurioBuzz.Add("025");
            ArrayDurioBuzz.Add("026");
            ArrayDurioBuzz.Add("029Y");
            ArrayDurioBuzz.Add("029Z");
            ArrayDurioBuzz.Add("030A");
            ArrayDurioBuzz.Add("031");
            ArrayDurioBuzz.Add("032");
            ArrayDurioBuzz.Add("033");
            ArrayDurioBuzz.Add("034");
            ArrayDurioBuzz.Add("035");
            ArrayDurioBuzz.Add("038");
            ArrayDurioBuzz.Add("039");
            ArrayDurioBuzz.Add("040");
            ArrayDurioBuzz.Add("041");
            ArrayDurioBuzz.Add("042");
            ArrayDurioBuzz.Add("043");
            ArrayDurioBuzz.Add("044");
            ArrayDurioBuzz.Add("045");
            ArrayDurioBuzz.Add("046");
            ArrayDurioBuzz.Add("047");
            ArrayDurioBuzz.Add("048");
            ArrayDurioBuzz.Add("049");
            ArrayDurioBuzz.Add("053");
            ArrayDurioBuzz.Add("055");
            ArrayDurioBuzz.Add("060");
            ArrayDurioBuzz.Add("064");
            ArrayDurioBuzz.Add("065");
            ArrayDurioBuzz.Add("066");
            ArrayDurioBuzz.Add("067");
            ArrayDurioBuzz.Add("069");
            ArrayDurioBuzz.Add("070");
            ArrayDurioBuzz.Add("072");
            ArrayDurioBuzz.Add("073");
            ArrayDurioBuzz.Add("074");
            ArrayDurioBuzz.Add("075");
            ArrayDurioBuzz.Add("076");
            ArrayDurioBuzz.Add("077");
            ArrayDurioBuzz.Add("078");
            ArrayDurioBuzz.Add("079");
            ArrayDurioBuzz.Add("080");
            ArrayDurioBuzz.Add("081");
            ArrayDurioBuzz.Add("082");
            ArrayDurioBuzz.Add("083");
            ArrayDurioBuzz.Add("084");
            ArrayDurioBuzz.Add("085Y");
            ArrayDurioBuzz.Add("085Z");
            ArrayDurioBuzz.Add("087Y");
            ArrayDurioBuzz.Add("087Z");
            ArrayDurioBuzz.Add("088");
            ArrayDurioBuzz.Add("089");
            ArrayDurioBuzz.Add("090");
            ArrayDurioBuzz.Add("091");
            ArrayDurioBuzz.Add("092");
            ArrayDurioBuzz.Add("093");
            ArrayDurioBuzz.Add("094");
            ArrayDurioBuzz.Add("095Y");
            ArrayDurioBuzz.Add("095Z");
            ArrayDurioBuzz.Add("096Y");
            ArrayDurioBuzz.Add("096Z");
            ArrayDurioBuzz.Add("097A");
            ArrayDurioBuzz.Add("097B");
            ArrayDurioBuzz.Add("098");
            ArrayDurioBuzz.Add("099");
            ArrayDurioBuzz.Add("105");
            ArrayDurioBuzz.Add("109");
            }

        /// <summary>
        /// Short layout used by Prepare: one column with just the Party, voter ID and voter number
        /// inputs. It still calls Prepare_Prolog and Prepare_Epilog itself.
        /// </summary>
        public void Prepare_NonProfit()
            {
            ExtDesk_Layout layout = Prepare_Prolog("Profile", ExtDesk_Icon.details24); // text
            layout.OpenColumn();

            ctlParty = layout.CreateComboBox("Party", 95, 256);
            ctlParty.PrepareAutoFill(sqlvoter.sqldatabase.Partys);

            ctlVoterId = layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_VoterID, 95, 256);
            ctlVoterId.RegisterKeyPress(ctlVoterId.OnKeyPress_NumericOnly);

            ctlVoterNumber = layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_SecOfStVoter, 95, 256);

            layout.CloseColumn();

            Prepare_Epilog();
            }
        }
    }
