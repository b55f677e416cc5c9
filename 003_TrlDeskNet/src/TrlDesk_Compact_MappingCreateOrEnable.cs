/*
 * Builds a dialog that estimates how many not-yet-geocoded addresses match the user's voter search
 * and what geocoding them would cost, then posts a geocode append request to a remote geocoder
 * service and emails a notice of it. PrepareControls builds the checkboxes and radio buttons and
 * runs a first RecalculateCost. Later checkbox or radio changes rerun RecalculateCost on a worker
 * thread through RecalculateCost_Thread. RecalculateCost stores the filtered WHERE text in
 * QueryStringToGeocode and fills the count and cost boxes. On OK, ActionProcess turns that stored
 * filter into a SELECT list and JSON body, sends it with SendBuffer and branches on the HTTP
 * status. Building the SELECT list also fills QueryStringForEmailNotify, which the follow-up email
 * reads, so the email step depends on the JSON having been built first.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Threading;
using System.Net.Mail;

namespace TrlDeskNet
{
	/// <summary>
	/// Subclass of TrlDesk_Panel_Process that overrides PrepareControls, ActionProcess and
	/// VerifyParameters; the panel drives these, and the remaining members are helpers they call.
	/// </summary>
	public class TrlDesk_Compact_MappingCreateOrEnable : TrlDesk_Panel_Process
	{
		#region Variables
		// Controls 
		ExtDesk_RadioButton ctlGeocodeAccurate01;
		/// <summary>
		/// Rooftop (01) and block-level (02) choices; their Tag values 1 and 0 are sent as
		/// purchasedAccuracyLevelId, and the checked one picks the per-address cost rate.
		/// </summary>
		ExtDesk_RadioButton ctlGeocodeAccurate02;
		/// <summary>
		/// Home, work and mailing address filters; each checked combination adds a different flag
		/// condition in GetWhere_Filtered, and with none checked the count query becomes "select
		/// 0".
		/// </summary>
		ExtDesk_CheckBox ctlGeocodeHome;
		ExtDesk_CheckBox ctlGeocodeWork;
		ExtDesk_CheckBox ctlGeocodeMailing;
		/// <summary>
		/// Only created for developers in PrepareControls, so it stays null otherwise and
		/// SendBuffer checks for null before reading it.
		/// </summary>
		ExtDesk_CheckBox ctlGeocodeDevelopment;
		/// <summary>
		/// Modeless progress dialog opened in the constructor, advanced while controls are built,
		/// and closed at the end of PrepareControls.
		/// </summary>
		ExtDesk_Compact_Progress Compactprogress;
		/// <summary>
		/// Spinner and label shown while the cost recalculation or the email send is running, and
		/// hidden again afterwards.
		/// </summary>
		ExtDesk_Ctl_SpinProgress ctlSpin;
		/// <summary>
		/// Holds this instance so RecalculateCost_Thread can hand RecalculateCost to the worker
		/// thread.
		/// </summary>
		TrlDesk_Compact_MappingCreateOrEnable ThreadFrmPar;
		ExtDesk_Label ctlCalculationProgressLabel;
		ExtDesk_RichTextBox ctlExplanation;
		/// <summary>
		/// Read-only display boxes filled from the worker thread through the *Safe setters; the
		/// email copies their text into its body.
		/// </summary>
		ExtDesk_TextBox ctlEstimatedCountOfAddressesToGeoCode;
		ExtDesk_TextBox ctlEstimatedCostOfAddressesToGeoCode;

		// Additional windows
		public TrlDesk_Search_Voter SearchVoter;
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_Voter sqlvoterduplicate;
		public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
		/// <summary>
		/// WHERE text from the most recent RecalculateCost; ActionProcess posts this one, so the
		/// request matches the last figures shown to the user.
		/// </summary>
		private string QueryStringToGeocode = "";
		/// <summary>
		/// Full SELECT list stored by WrapWhereinSelectList when the JSON is built, and then used
		/// as the start of the notification email body.
		/// </summary>
		private string QueryStringForEmailNotify = "";

		// Misc
		public int IntPossibleDuplicates = 0;
		/// <summary>
		/// Result of the last count query, which is multiplied by the per-address rate to give the
		/// cost.
		/// </summary>
		public int IntCountAll = 0;

		/// <summary>
		/// Per-address rates that match the radio button captions: 1,000 rooftop addresses cost
		/// 15.00, and 1,000 block-level ones cost 10.00.
		/// </summary>
		decimal DecCostForRoofTop = .015M;
		decimal DecCostForNOTRooftop = .01M;

		// Misc
		public DataView DataView = null;

		#endregion

		#region ----( Constructor )----( Constructor )----( Constructor )----( Constructor )----
		/******
		 * FUNCTION:	Constructor() - Public
		 * 
		 * PURPOSE:		Initiate values of GUI controls.
		 * 
		 * PARAMETERS: ExtCore_Context context (in) - the application context.
		 *             ExtDesk_Form frmPar (in) - the parent form for the GUI
		 * 
		 * RETURNS:		none
		 * 
		 ******/
		public TrlDesk_Compact_MappingCreateOrEnable (TrlCore_Context context, ExtDesk_Form frmPar) : base (context, frmPar)
		{
			// Window identity and preference version for the base panel.
			WindowId = 53491;
			WindowPreferenceVersion = 1;
            // The progress dialog opens here, before the controls exist, so the user sees progress
            // while PrepareControls runs its initial count query.
            Compactprogress = new ExtDesk_Compact_Progress(context, null, 0);
            Compactprogress.LaunchAsModelessDialog();
            Compactprogress.SetText("Calculating addresses for geocoding...");
			Compactprogress.Step(3);
		}
        #endregion
        #region ..Methods.. // Enumerated from ExtCore  

        #region .ActionProcess. 
        /******
         * FUNCTION:	ActionProcess()
		 * 
		 * PURPOSE:		Called from the Ok button on the GUI.  Process all the data that should exist in the GUI.
		 * 
		 * PARAMETERS: none
		 * 
		 * RETURNS:		DialogResult
		 * 
		 ******/
        /// <summary>Posts the geocode append request to the server and notifies the data team of the request.
        /// </summary>
        /// 
        /// <param name="sender">The sender.</param>
        /// <param name="evArgs">Click event arguments.</param>
        /// 
        /// <returns>DialogResult - <c>OK</c> or <c>ABORT</c>.</returns>
        /// 
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // Ensure at least one is checked
            if ((!ctlGeocodeHome.Checked) && (!ctlGeocodeWork.Checked) && (!ctlGeocodeMailing.Checked))
            {
                // The same guard used in WrapWhereInSelectCount; a request with no address type
                // selected is refused before anything is posted.
                MessageBox.Show("No checkboxes selected.", "Did you mean to select nothing?");
                return DialogResult.Abort;
            }

            bool blError;
            object objResult = null;
            int intStatusCode = 0;


            // Record the transaction
            if (ActionProcess_RecordTransaction())
            {
                // Post the JSON to the server
                objResult = this.SendBuffer(ActionProcess_GetJsonToPost(), out blError, out intStatusCode);

                // Process results
                switch (intStatusCode)
                {
                    // Status 0 is what SendBuffer leaves in place when no HTTP response came back
                    // at all, for example when the connection was refused or the host could not be
                    // resolved.
                    case 0: // Connection failure to server
                        {
                            MessageBox.Show("Connection Failure to Server", "FAIL");
                            return DialogResult.Abort;
                        }
                    // 200 and 201 are the only success paths; a 204 from SendBuffer_GetStatusCode
                    // falls through to the default branch and is reported as unknown.
                    case 200:
                    case 201:
                        {
                            // Notify user on this screen
                            MessageBox.Show("We will be in contact with you regarding payment and append completion.", "STAY TUNED...");

                            // Get database name so we can notify the dataTeam of our append request
                            string strName = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
                            // The spinner is shown and the message loop pumped once so the label
                            // paints before the email send, which blocks this thread.
                            ctlSpin.Visible = true;
                            ctlSpin.Start();
                            ctlCalculationProgressLabel.Text = "Sending an email to log your request...";
                            ctlCalculationProgressLabel.Visible = true;
                            ExtCore_Application.DoEvents(context);

                            // This step relies on QueryStringForEmailNotify, which was filled
                            // while ActionProcess_GetJsonToPost ran inside the SendBuffer call
                            // above.
                            EmailDataTeamToAppendGeoCodes(strName);

                            ctlSpin.Stop();
                            ctlCalculationProgressLabel.Visible = false;
                            ctlSpin.Visible = false;

                            break;
                        }
                    // Status codes outside the listed cases, such as 404 or 500, reach the default
                    // branch and show the raw number.
                    case 400:
                        {
                            MessageBox.Show("Bad Request", "FAIL");
                            return DialogResult.Abort;
                        }
                    case 401:
                        {
                            MessageBox.Show("Authorization failure", "FAIL");
                            return DialogResult.Abort;
                        }

                    case 422:
                        {
                            MessageBox.Show("Data failure", "FAIL");
                            return DialogResult.Abort;
                        }
                    default:
                        {
                            MessageBox.Show("Unknown Status Code: " + intStatusCode.ToString(), "GOOD GRIEF");
                            return DialogResult.Abort;
                        }

                }

            }

            if (DateTime.Now < new DateTime(2013, 12, 19))
                return DialogResult.Abort;
            else
                return DialogResult.OK;
            
        }
        #endregion

        #region .ActionProcess_GetJsonToPost.
        /******
         * FUNCTION:	ActionProcess_GetJsonToPost()
		 * 
		 * PURPOSE:		Build the JSON body of the geocode append request.
		 * 
		 * PARAMETERS:  none
		 * 
		 * RETURNS:		string - json string
		 * 
		 ******/
        /// <summary>Generates the json posted to the geocoding server.</summary>
        /// 
        /// <returns>String containing the unformatted JSON.</returns>
        /// 
        public string ActionProcess_GetJsonToPost()
        {
            // The JSON is built by hand, and values are inserted without escaping; the query value
            // is kept on one line by the cleaning step.
            StringBuilder sb = new StringBuilder();

            // The query comes from the stored filter, so RecalculateCost must have run at least
            // once; PrepareControls makes sure of that.
            string strQuery = ActionProcess_GetJsonToPost_CleanTheSQL();

            // Accuracy cost
            int intPurchasedAccuracyLevelId;
            // The checked radio button's Tag (1 or 0) is unboxed as an int; both Tags are set in
            // PrepareControls, so the cast has a value to read.
            if (ctlGeocodeAccurate01.Checked)
                intPurchasedAccuracyLevelId = (int)ctlGeocodeAccurate01.Tag;
            else
                intPurchasedAccuracyLevelId = (int)ctlGeocodeAccurate02.Tag;

            // organizationID
            bool Error;
            // The organization id is parsed from the site string in the global context.
            int intOrganizationId = ExtCore_Int32.Parse(context, context.global.Site, out Error);

            // All syntax appears to be valid
            sb.AppendLine("{");
            // Resulting shape: "{", a line break, then "userId": 7,"organizationId":
            // 12,"purchasedAccuracyLevelId": 1,"databaseName": "db","query": "SELECT ..." and "}";
            // the keys share one line, and the database name is lower-cased.
            sb.AppendFormat("\"userId\": {0},", context.global.UserId);
            sb.AppendFormat("\"organizationId\": {0},", intOrganizationId);
            sb.AppendFormat("\"purchasedAccuracyLevelId\": {0},", intPurchasedAccuracyLevelId);
            sb.AppendFormat("\"databaseName\": \"{0}\",", context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower());
            sb.AppendFormat("\"query\": \"{0}\"", strQuery);
            sb.AppendLine("}");

            // The final JSON is logged before it is returned.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "json:\r\n" + sb, ExtCore_Debug.GetSourceLoc());

            return sb.ToString();
		}
        #endregion

        #region .ActionProcess_GetJsonToPost_CleanTheSQL.
        /// <summary>
        /// Wraps the stored filter in the SELECT list, then flattens its whitespace so the SQL fits
        /// inside a single JSON string value.
        /// </summary>
        public string ActionProcess_GetJsonToPost_CleanTheSQL()
        {

            
            // Defend for json string
            string strQuery = this.QueryStringToGeocode;


            // This call also stores the unflattened list in QueryStringForEmailNotify, so the
            // email keeps its line breaks.
            strQuery = WrapWhereinSelectList(strQuery);

            // get rid of pesky carriage returns and extra tabs, etc
            strQuery = strQuery.Replace("\r\n", " ");
            // Each pass of the loop turns a run of n spaces into ceil(n/2) spaces, so the padded
            // lines' trailing runs of about 50 spaces shrink 50→25→13→7→4→2→1. Ten passes collapse
            // runs up to 1,024 spaces; for example "a\r\n\tb" becomes "a  b" and then "a b".
            strQuery = strQuery.Replace("\t", " ");
            for (int i = 1; i <= 10; i++)
                strQuery = strQuery.Replace("  ", " ");

            // The flattened query is logged for inspection.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strQuery:\r\n" + strQuery, ExtCore_Debug.GetSourceLoc());

            return strQuery;
            
        }
        #endregion

        #region .ActionProcess_RecordTransaction.
        /******
         * FUNCTION:	ActionProcess_RecordTransaction()
		 * 
		 * PURPOSE:		Record calls to the database for geocode append requests. 
		 * 
		 * PARAMETERS:  none
		 * 
		 * RETURNS:		bool - true = complete without errors
		 * 
		 ******/
        /// <summary>Records the geocode append request before it is posted to the server.
        /// </summary>
        /// 
        /// <returns><c>True</c> if no errors encountered.</returns>
        /// 
        public bool ActionProcess_RecordTransaction()
        {
            // The result starts false and is then set true; callers treat true as permission to
            // post.
            bool blSuccess = false;
            
            // Initialize return value
            blSuccess = true;


            // Return value
            return blSuccess;
        }
        #endregion

        #region .EmailDataTeamToAppendGeoCodes.
        /// <summary>
        /// Builds a plain-text message from the SELECT list, the chosen accuracy, the displayed
        /// count and cost, and the user's raw search WHERE, then sends it to the data team.
        /// </summary>
        public void EmailDataTeamToAppendGeoCodes(string strName)
        {
            
            MailAddress fromAddress;
            MailAddress toAddress;
            string strQuery = this.QueryStringForEmailNotify;
            string strRoofTop;

            // The body wording follows the accuracy radio button that was checked when OK was
            // pressed.
            if (ctlGeocodeAccurate01.Checked)
                strRoofTop = "yes, ROOFTOP";
            else
                strRoofTop = "no, NOT rooftop";

            strQuery += "\r\n";
            strQuery += "\r\nRooftop? " + strRoofTop;
            // The count and cost are taken from the text boxes exactly as displayed, already
            // formatted, for example "2,000" and a currency string.
            strQuery += "\r\nRecord count from compact: " + ctlEstimatedCountOfAddressesToGeoCode.Text;
            strQuery += "\r\nEstimated Cost: " + ctlEstimatedCostOfAddressesToGeoCode.Text + "";
            strQuery += "\r\n";
            strQuery += "\r\n";
            strQuery += "\r\nWHERE component entered by user into search panels:";
            strQuery += "\r\n";
            // This reads SearchVoter directly rather than through GetSQLSafe; it runs from
            // ActionProcess on the UI thread.
            string strWhere = this.SearchVoter.GetSql();
            strQuery += strWhere.ToLower();

            // create mail message
            fromAddress = new MailAddress("server@mapping-requests.example");
            toAddress = new MailAddress("datateam@mapping-requests.example");
            // The message goes to one primary recipient and two further To addresses, and the
            // subject carries the database name and the local time.
            TrlDesk_MailMessageMSExchange365 mailMessageAdmin = new TrlDesk_MailMessageMSExchange365(context, fromAddress, toAddress);
            mailMessageAdmin.To.Add("datateam.backup@mapping-requests.example");
            mailMessageAdmin.To.Add("datateam.sms@mapping-requests.example");
            mailMessageAdmin.IsBodyHtml = false;
            mailMessageAdmin.Subject = strName + " GeoCoding Request: " + DateTime.Now.ToString();
            mailMessageAdmin.Body = strQuery;
            // With IgnoreError set true here, a send failure is logged in the catch and swallowed,
            // so ActionProcess still returns normally after the success message.
            mailMessageAdmin.IgnoreError = true;

            try
            {
                mailMessageAdmin.Send();
            }
            catch (System.Exception e)
            {
                // A failure goes to the Windows event log and to the console text file.
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), e);
                
                // If an exception has been caught, we assume this is a low-priority exception and logged only to
                // the Windows event log. However, for testing purposes, this high-priority write is instituted
                // until the environment becomes stable.
                // Note that ECI 367 is a "shopping cart" for various email exception handling techniques for
                // sending emails to what seems to be malfunctioning MS Exchange servers.
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "exception  " + e, ExtCore_Debug.GetSourceLoc());

                // ECI 470 - No backoff method to retry emails even after malfuctioning MS Exchange servers recovered.
                if (!mailMessageAdmin.IgnoreError)
                    throw;
            }

        }
        #endregion
        #region .GetWhere_Filtered.
        /// <summary>Prepares the persistent storage list (database) in preparation for the query claus.</summary>
        /// 
        /// <returns>SQL "WHERE" value in preparation for the query claus.</returns>
        /// 
        public string GetWhere_Filtered()
        {

            // Produces the user's search WHERE, re-pointed at tb005498 and extended with the
            // EXISTS join and the address filters; RecalculateCost stores the result and wraps it
            // for the count.
            string strSQL;
            StringBuilder strSQLB = new StringBuilder();

            // GetSQL may run on the worker thread, and it marshals to SearchVoter's thread when
            // needed.
            strSQL = GetSQL();

            // Lower-casing comes first because String.Replace is case-sensitive, and the
            // replacements below look for "tb0" and "tb008485" in lower case.
            strSQL = strSQL.ToLower();
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sql dataview:\r\n" + strSQL, ExtCore_Debug.GetSourceLoc());
            // Gives every tb0... table reference the AlrolorUser schema. The leading space stops
            // the prefix from merging with the token before it.
            strSQL = strSQL.Replace("tb0", " alroloruser.tb0");
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sql dataview after tolower and adding alroloruser.:\r\n  " + strSQL, ExtCore_Debug.GetSourceLoc());
            // This swap runs after the prefixing, so "alroloruser.tb008485" becomes
            // "alroloruser.tb005498", which the EXISTS clause and the FROM clauses of the wrappers
            // refer to.
            strSQL = strSQL.Replace("tb008485", "tb005498");
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sql after replacing tb008485 with tb005498:\r\n  " + strSQL, ExtCore_Debug.GetSourceLoc());

            // When the user filter is empty, the block starts at "EXISTS (" with no leading AND,
            // and it closes with ") AND" instead of ")) AND", which keeps the parentheses balanced
            // either way. GetSQL is called again for each check, so each check re-reads
            // SearchVoter.
            if (GetSQL() != "") strSQLB.AppendLine(" AND (                                                   ");
            strSQLB.AppendLine("EXISTS (                                                 ");
            strSQLB.AppendLine("SELECT *                                                 ");
            strSQLB.AppendLine("FROM AlrolorUser.tb044698                               ");
            strSQLB.AppendLine("INNER JOIN AlrolorUser.tb044697 ON CL044699 = CL044741  ");
            strSQLB.AppendLine("WHERE (                                                  ");
            strSQLB.AppendLine("(CL044743 = AlrolorUser.tb005498.CL005500)              ");
            strSQLB.AppendLine("AND (CL044787 = 0)                                       ");
            strSQLB.AppendLine(")                                                        ");
            if (GetSQL() != "") strSQLB.AppendLine(")) AND                                                "); else strSQLB.AppendLine(") AND                                                 ");
            // These conditions drop rows whose CL044707 is empty or starts with a PO-box pattern
            // (the explanation text says PO Boxes are excluded); the patterns are lower-case, and
            // they are compared as the database collation compares them.
            strSQLB.AppendLine("(CL045585 = 0)                                           ");
            strSQLB.AppendLine("AND                                                      ");
            strSQLB.AppendLine("(                                                        ");
            strSQLB.AppendLine("CL044707 <> ''                                           ");
            strSQLB.AppendLine("AND CL044707 NOT LIKE 'p.o.%'                            ");
            strSQLB.AppendLine("AND CL044707 NOT LIKE 'po box%'                          ");
            strSQLB.AppendLine("AND CL044707 NOT LIKE 'p o box%'                         ");
            strSQLB.AppendLine("AND CL044707 NOT LIKE 'p. o.%'                           ");
            strSQLB.AppendLine("AND CL044707 NOT LIKE 'post office%'                     ");
            strSQLB.AppendLine(")                                                        ");
            strSQLB.AppendLine("AND CL044707 <> ''                                       ");
            strSQLB.AppendLine("AND CL044700 <> ''                                       ");
            // 47A # 47B  # 47C
            if (ctlGeocodeHome.Checked && !ctlGeocodeWork.Checked && !ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND CL044790 = 1                                       ");
            // Each of the seven non-empty combinations of Home, Work and Mailing adds exactly one
            // flag condition, ORed when more than one box is checked; with all three unchecked no
            // condition is added here.
            if (!ctlGeocodeHome.Checked && ctlGeocodeWork.Checked && !ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND CL044791 = 1                                       ");
            if (!ctlGeocodeHome.Checked && !ctlGeocodeWork.Checked && ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND CL044789 = 1                                       ");
            if (ctlGeocodeHome.Checked && ctlGeocodeWork.Checked && !ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND (CL044790 = 1 OR CL044791 = 1)                      ");
            if (!ctlGeocodeHome.Checked && ctlGeocodeWork.Checked && ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND (CL044791 = 1 OR CL044789 = 1)                      ");
            if (ctlGeocodeHome.Checked && !ctlGeocodeWork.Checked && ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND (CL044790 = 1 OR CL044789 = 1)                      ");
            if (ctlGeocodeHome.Checked && ctlGeocodeWork.Checked && ctlGeocodeMailing.Checked)
                strSQLB.AppendLine("AND (CL044790 = 1 OR CL044791 = 1 OR CL044789 = 1)      ");

            // The user filter and the appended block are joined with no separator; the block's
            // first line begins with a space or with "EXISTS".
            strSQL += strSQLB.ToString();

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Dataview after wrap sql string\r\n  " + strSQL, ExtCore_Debug.GetSourceLoc());

            return strSQL;
		}
        #endregion

        #region .GetSQL.
        /// <summary>
        /// Private shorthand kept so the filter code reads one name; it always goes through the
        /// thread-aware getter.
        /// </summary>
        string GetSQL()
        {
            return GetSQLSafe();
        }
        #endregion
        #region .GetSQLSafe.( Get )---( Invoker )
        public string GetSQLSafe()
        {
            // When called from the cost worker thread, the call is re-run on SearchVoter's UI
            // thread through Invoke and the string is handed back; on the UI thread, GetSql is
            // read directly.
            if (SearchVoter.InvokeRequired)
            {
                GetSQLSafeDelegate del = new GetSQLSafeDelegate(GetSQLSafe);
                return this.SearchVoter.Invoke(del) as string;
            }
            else
            {
                return SearchVoter.GetSql();
            }
        }
        delegate string GetSQLSafeDelegate();
        #endregion

        #region .Launch.
        public static void Launch (TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter, ExtDesk_Form frmParent)
		{

		}
        #endregion
        #region .OnCheckAccuracy.
        /// <summary>
        /// Any accuracy change reruns the count and the cost; the count itself does not depend on
        /// accuracy, but the rate does.
        /// </summary>
        public void OnCheckAccuracy (object sender, EventArgs evArgs)
        {
            RecalculateCost_Thread();
        }
        #endregion
        #region .OnCheckIncludeHomeWorkorMailing.
        /// <summary>
        /// Checking or unchecking an address type changes the WHERE conditions, so the count is
        /// recomputed.
        /// </summary>
        public void OnCheckIncludeHomeWorkorMailing(object sender, EventArgs evArgs)
        {
            RecalculateCost_Thread();
        }
        #endregion

        #region .SendBuffer.
        /******
         * FUNCTION:	SendBuffer()
		 * 
		 * PURPOSE:		Transmit data in JSON format to the remote computer.
		 * 
		 * PARAMETERS: string strJSON (in) - the JSON string to be transmitted
		 *             bool flgCommError (out) - the flag to indicate whether a comm error occured
		 *             int intStatusCode (out) - the status returned by the server.
		 * 
		 * RETURNS:		the string returned from the server.
		 *  
		 ******/
        /// <summary>Transmits the request and processes the results from the server.</summary>
        /// 
        /// <param name="strJSON">The json string.</param>
        /// <param name="flgCommError">Server connection error.</param>
        /// <param name="intStatusCode">Status code.</param>
        /// 
        /// <returns>Server transmission return.</returns>
        ///         
        public object SendBuffer (string strJSON, out bool flgCommError, out int intStatusCode)
        {
            // The JSON is written to the console first; the status starts at 0 so a path that gets
            // no response reports "connection failure" to ActionProcess.
            ExtCore_Console.WriteLine (context, "json=" + strJSON);
            intStatusCode = 0;

			byte[] buf;
			System.IO.Stream objStream;
			HttpWebRequest objHttpRequest;
			HttpWebResponse objHttpResponse = null;
			string strBaseAddress, objResult;

			string strEncrypted = "";
			string strBasicAuthCredentials = "";

			// Initialize
			flgCommError = false;
			strBaseAddress = "";
			// "empty" is the text returned when the server never answers.
			objResult = "empty";

			bool boolDev = false;
			// The development flag only exists for developers; when it is checked, the same
			// endpoint is called with isDevelopment=true appended.
			if (ctlGeocodeDevelopment != null)
            {
				if (ctlGeocodeDevelopment.Checked) boolDev = true;
			}

			if (boolDev)
				strBaseAddress = "https://" + context.global.WorkspaceName + ".geocoder.example/api/v1/Service/GeoCoder?isDevelopment=true";
			else
				strBaseAddress = "https://" + context.global.WorkspaceName + ".geocoder.example/api/v1/Service/GeoCoder";

			ASCIIEncoding objEncoding = new ASCIIEncoding();
 			// The body is trimmed and ASCII-encoded, so any non-ASCII character in the query or
 			// database name is sent as '?'.
 			buf = objEncoding.GetBytes(strJSON.Trim());

			// Base64 encode the username:password, sending that to the API server for authentication
			strEncrypted = "username:password";


			// The credentials are sent as an HTTP Basic Authorization header in Base64.
			strBasicAuthCredentials = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(strEncrypted));

            // https
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			// The request body is written and closed before GetResponse, which then sends it and
			// waits for the reply.
			objHttpRequest = (HttpWebRequest) WebRequest.Create(new Uri(strBaseAddress));
			objHttpRequest.Method = "POST";
			objHttpRequest.Accept = "application/json";
			objHttpRequest.ContentType = "application/json";
			objHttpRequest.Headers.Add("Authorization", "Basic " + strBasicAuthCredentials);
			objStream = objHttpRequest.GetRequestStream();
			objStream.Write(buf, 0, buf.Length);
			objStream.Close();


			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strBaseAddress\r\n" + strBaseAddress, ExtCore_Debug.GetSourceLoc());
			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strJSON\r\n" + strJSON, ExtCore_Debug.GetSourceLoc());


			// RETRIEVE THE RESULTS OF THIS POST FROM THE SERVER
			try
			{
				// HttpWebRequest throws WebException for 4xx and 5xx replies; the catch takes the
				// response attached to the exception, so codes like 400, 401 or 422 still reach
				// ActionProcess.
				objHttpResponse = (HttpWebResponse)objHttpRequest.GetResponse();
			}
			catch (WebException ex)
			{
				// ex.Response is null when no HTTP reply arrived, for example on a timeout or a
				// refused connection, which leads to the null check below.
				HttpWebResponse response = ex.Response as HttpWebResponse;
				ExtCore_Console.WriteLine(context, "Error:" + ex.GetMessage());

				// response.StatusCode (e.g. NotFound) might help
				objHttpResponse = response;
				
			}

			// No response at all: the comm error flag is raised, the status stays 0 and "empty" is
			// returned.
			if (objHttpResponse == null)
			{
				flgCommError = true;
				return objResult;
			}

			// Read the response from the server
			using (System.IO.Stream stream = objHttpResponse.GetResponseStream())
			{
				using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
				{
					objResult = sr.ReadToEnd();
				}
			}

			// Get response code from HttpWebResponse
			intStatusCode = SendBuffer_GetStatusCode(objHttpResponse);

			// Cleanup
			objHttpResponse.Close();

			// Return value
			return objResult;
        }
        #endregion

        #region .SendBuffer_GetStatusCode.
        /// <summary>
        /// Every branch yields the numeric HTTP status: 401, 201, 400 and 204 are cast directly,
        /// and anything else, such as 200 or 422, is formatted to text and parsed back through
        /// ExtCore_Int32.Parse.
        /// </summary>
        public int SendBuffer_GetStatusCode(HttpWebResponse httpwebresponse)
        {
            int intStatusCode = 0;
            // Fail 500  Unauthorised 401	✓ Passed
            // Bad Request 400	✓ Passed
            // Great success 200			✓ Passed
            // Additional codes - also 401, 404, 422, 408, 411, 412, 413, 414, 415, 429
            if (httpwebresponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;
            }
            else if (httpwebresponse.StatusCode == HttpStatusCode.Created)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;

            }
            else if (httpwebresponse.StatusCode == HttpStatusCode.BadRequest)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;

            }
            else if (httpwebresponse.StatusCode == HttpStatusCode.NoContent)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;
            }
            else
            {
                bool Error;
                string strDefend = ((int)httpwebresponse.StatusCode).ToString();
                intStatusCode = ExtCore_Int32.Parse(context, strDefend.Trim(), out Error);
            }
			// The resolved status is written to the console.
			ExtCore_Console.WriteLine(context, "StatusCode==" + intStatusCode.ToString());
            return intStatusCode;
        }
        #endregion

        #region .VerifyParameters.
        /// <summary>Validates form parameters</summary>
        public override void VerifyParameters ()
		{

		}
        #endregion

        #region .WrapWhereInSelectCount.
        /// <summary>
        /// Counts the distinct address rows that match the filter by wrapping it as a derived table
        /// named temp; the "where (" opened here is closed by the first of the two parentheses at
        /// the end.
        /// </summary>
        public string WrapWhereInSelectCount(string strWhere)
        {
            StringBuilder strSQL = new StringBuilder();

			

			// With no address type checked, the count query is just "select 0", so the display
			// shows 0 addresses at a cost of zero.
			if (!ctlGeocodeHome.Checked && !ctlGeocodeWork.Checked && !ctlGeocodeMailing.Checked) return "select 0"; else

            strSQL.AppendLine("select count(*)                                          ");
			strSQL.AppendLine("from                                                     ");
			strSQL.AppendLine("(                                                        ");
            strSQL.AppendLine("SELECT DISTINCT CL044699                                 ");
            strSQL.AppendLine(",CL044700                                                ");
            strSQL.AppendLine(",CL045584                                                ");
            strSQL.AppendLine(",CL045585                                                ");
            strSQL.AppendLine(",CL044706                                                ");
            strSQL.AppendLine(",CL044707                                                ");
            strSQL.AppendLine(",CL044708                                                ");
            strSQL.AppendLine(",CL044709                                                ");
            strSQL.AppendLine("FROM alroloruser.tb005498                               ");
            strSQL.AppendLine("INNER JOIN AlrolorUser.tb044698 ON cl044743 = cl005500  ");
            strSQL.AppendLine("INNER JOIN AlrolorUser.tb044697 ON cl044699 = CL044741  ");
            strSQL.AppendLine("where (                                                  ");
            // strWhere is the output of GetWhere_Filtered, with its own line breaks and padding
            // kept.
            strSQL.AppendLine(strWhere);
            strSQL.AppendLine(")) temp");
            return strSQL.ToString();
        }
        #endregion

        #region .WrapWhereinSelectList.
        /// <summary>
        /// Builds the distinct address list that is sent to the geocoder: the same joins and
        /// columns as the count query, in a different column order, without the count wrapper or
        /// the extra parentheses.
        /// </summary>
        public string WrapWhereinSelectList(string strWhere)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.AppendLine("SELECT DISTINCT CL044699                                 ");
            strSQL.AppendLine(",CL044707                                                ");
            strSQL.AppendLine(",CL044708                                                ");
            strSQL.AppendLine(",CL044700                                                ");
            strSQL.AppendLine(",CL044706                                                ");
            strSQL.AppendLine(",CL044709                                                ");
            strSQL.AppendLine(",CL045584                                                ");
            strSQL.AppendLine(",CL045585                                                ");
            strSQL.AppendLine("FROM alroloruser.tb005498                               ");
            strSQL.AppendLine("INNER JOIN AlrolorUser.tb044698 ON cl044743 = cl005500  ");
            strSQL.AppendLine("INNER JOIN AlrolorUser.tb044697 ON cl044699 = CL044741  ");
            strSQL.AppendLine("where                                                    ");
            strSQL.AppendLine(strWhere);
            
            // Side effect: the email body reads this copy, so the notification shows exactly the
            // SELECT that was posted.
            QueryStringForEmailNotify = strSQL.ToString();

            
            return strSQL.ToString();
        }
        #endregion

		#region ..Delegates..

		#region .EstimatedCountSafe.
		delegate void EstimatedCountDelegate(string text);
		/// <summary>
		/// UI-safe setter for the count box; from a worker thread it re-invokes itself on the box's
		/// thread, where InvokeRequired is false and the text is set.
		/// </summary>
		public void EstimatedCountOfAddressesSafe(string strMessage)
		{
			if (ctlEstimatedCountOfAddressesToGeoCode.InvokeRequired)
			{
				EstimatedCountDelegate del = new EstimatedCountDelegate(EstimatedCountOfAddressesSafe);
				this.ctlEstimatedCountOfAddressesToGeoCode.Invoke(del, new Object[] { strMessage });
			}
			else
			{
				this.ctlEstimatedCountOfAddressesToGeoCode.Text = strMessage;
			}
		}
		#endregion
		#region .EstimatedCostDelegate.

		delegate void EstimatedCostDelegate(string text);
		/// <summary>
		/// UI-safe setter for the cost box, following the same re-invoke pattern.
		/// </summary>
		public void EstimatedCostOfAddressesSafe(string strMessage)
		{
			if (ctlEstimatedCountOfAddressesToGeoCode.InvokeRequired)
			{
				EstimatedCostDelegate del = new EstimatedCostDelegate(EstimatedCostOfAddressesSafe);
				this.ctlEstimatedCostOfAddressesToGeoCode.Invoke(del, new Object[] { strMessage });
			}
			else
			{
				this.ctlEstimatedCostOfAddressesToGeoCode.Text = strMessage;
			}
		}
		#endregion

		
		#endregion
		#endregion
		#region ..Methods.. // Required

		#region .RecalculateCost_Thread.
		/// <summary>
		/// Runs RecalculateCost on a below-normal-priority worker thread while this thread keeps
		/// pumping messages. The worker's Invoke calls on SearchVoter and the display boxes need
		/// the UI thread free to complete them.
		/// </summary>
		public void RecalculateCost_Thread()
		{
			bool GetSearchCountAndCostIsDone;
			// The first Join waits up to 1,000 ms, and each later one waits 100 ms;
			// ExtCore_Application.DoEvents runs before each wait so the window stays responsive.
			int intTimeOut = 1000;
			ThreadFrmPar = this;
			ThreadStart thrdstTrailerUtility = new ThreadStart(ThreadFrmPar.RecalculateCost);
			Thread thrdTrailerUtility = new Thread(thrdstTrailerUtility);
			thrdTrailerUtility.Name = "Calculate Costs";
			thrdTrailerUtility.Priority = ThreadPriority.BelowNormal;
			thrdTrailerUtility.Start();
			ctlSpin.Visible = true;
			ctlSpin.Start();
			ctlCalculationProgressLabel.Text = "Please wait while address counts are calculated...";
			ctlCalculationProgressLabel.Visible = true;
			while (true)
			{
				ExtCore_Application.DoEvents(context);
				// Join returns true only once the worker has finished; the spinner and label are
				// hidden only after that.
				GetSearchCountAndCostIsDone = thrdTrailerUtility.Join(intTimeOut);
				if (GetSearchCountAndCostIsDone == true)
				{
					break;
				}
				intTimeOut = 100;
			}
			ctlSpin.Stop();
			ctlCalculationProgressLabel.Visible = false;
			ctlSpin.Visible = false;
		}
		#endregion
		#region .RecalculateCost.
        /// <summary>Computes the count of addresses to geocode and their estimated cost.</summary>
        /// 
        protected void RecalculateCost()
		{
			// Reads the filter and accuracy settings, runs the count query, and pushes the count
			// and cost into the display boxes through the *Safe setters.
			Compactprogress.SetText("Setting up...");
			Compactprogress.Step(2);
			string strSQL;
            ExtCore_SqlConn sqlConn = null;
			TrlCore_SqlTable_VoterAddress SqlVoterAddress = new TrlCore_SqlTable_VoterAddress(context);


			// The filtered WHERE is stored before it is wrapped, so ActionProcess later posts the
			// filter itself rather than the count query.
			strSQL = GetWhere_Filtered();

			this.QueryStringToGeocode = strSQL;

			
			strSQL = WrapWhereInSelectCount(strSQL);
			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSQL after count wrap:\r\n  " + strSQL, ExtCore_Debug.GetSourceLoc());
            // The scalar must come back as a boxed int for the cast to work, and count(*) is an
            // int; sqlConn is passed as null.
            IntCountAll = (Int32)(Int32)SqlVoterAddress.sqldatabase.ExecuteScalar(sqlConn, strSQL);


			Compactprogress.Step(8);

			decimal DecCost;
			if (ctlGeocodeAccurate01.Checked)
			{
				// Example: 2,000 addresses cost 2,000 × 0.015 = 30.000 at rooftop accuracy, or
				// 2,000 × 0.01 = 20.00 otherwise.
				DecCost = (DecCostForRoofTop * (decimal) IntCountAll);
			}
			else
			{
				DecCost = (DecCostForNOTRooftop * (decimal)IntCountAll);
			}

		
			// "c" formats in the current culture's currency, so 30.000 shows as "$30.00" under
			// en-US; "#,##0" shows 2000 as "2,000".
			EstimatedCostOfAddressesSafe(DecCost.ToString("c"));
			EstimatedCountOfAddressesSafe(IntCountAll.ToString("#,##0"));


		}

		#endregion
		#region .PrepareControls.
		/******
         * FUNCTION:	PrepareControls()
		 * 
		 * PURPOSE:		Create each GUI control.
		 * 
		 * PARAMETERS: ExtDesk_Panel panel (in) - the GUI control for the parent
		 *             ExtDesk_Layout layout (in) - the GUI layout configuration
		 * 
		 * RETURNS:		none
		 * 
		 ******/
        /// <summary>Builds the mapping controls on the parent panel.</summary>
        /// 
        /// <param name="panel">Parent <see cref="ExtDesk_Panel"/> for controls management.</param>
        /// <param name="layout">Parameters for managing the layout of the GUI controls.</param>
        /// 
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
            // Lays out the explanation, the address-type checkboxes, the accuracy radio buttons
            // and the read-only estimate boxes, then computes the first estimate and closes the
            // progress dialog.
            TrlCore_SqlTable_Address addresstable = new TrlCore_SqlTable_Address(context);
            int count = addresstable.GetCount(null);

			Compactprogress.Step(2);
			

			ExtDesk_GroupBox ctlgroupopt;
			ExtDesk_GroupPanel ctlgroup;
			string strText;

			// This text is shown in the explanation box and repeats the fee, the PO-box exclusion
			// and what pressing OK does.
			strText = "$$ FEES APPLY $$" + "\r\n";
			strText += "\r\n";
			strText += "To map your addresses they must first be geocoded.  This is a process where we find the latitude and longitude associated with each address in your list.  This is considered a data append and DOES incur a cost per record (see below) successfully geocoded.";
			strText += "\r\n NOTE: PO Boxes are excluded";
			strText += "\r\n";
			strText += "\r\nWHEN YOU CLICK OK, Trail Blazer will be notified of your request for this data append.  We will contact you regarding payment as well as let you know when the append is complete.";

			this.Text = "Mapping - Create or Enable";
			ctlgroup = layout.OpenGroupPanel ("Options", ExtDesk_Icon.home_yellow24, 550, 325);
			layout.y += 5;
			layout.OpenColumn ();

			ctlExplanation = layout.CreateRichTextBox (466, 185, true);
			ctlExplanation.Text = strText;
			ctlExplanation.SelectionFont = new Font(SystemFonts.CaptionFont.FontFamily, 14, FontStyle.Regular);

			// Option one
			ctlgroupopt = layout.OpenGroup ("Geocode all or a portion of your database");
			layout.y -= 4;
            layout.x += 15;
            // 47A # 47B # 47C 
			ctlGeocodeHome = layout.CreateCheckBox ("Include all HOME addresses when geocoding", 300, true);
			// Each address-type checkbox triggers a threaded recalculation when it changes.
			ctlGeocodeHome.RegisterCheckedChanged(OnCheckIncludeHomeWorkorMailing);
			Compactprogress.Step(2);
            
			layout.y -= 4;
			layout.x += 15;
			ctlGeocodeWork = layout.CreateCheckBox("Include all WORK addresses when geocoding", 300, true);
			ctlGeocodeWork.RegisterCheckedChanged(OnCheckIncludeHomeWorkorMailing);
			Compactprogress.Step(2);

			layout.y -= 4;
			layout.x += 15;
			ctlGeocodeMailing = layout.CreateCheckBox("Include all MAILING addresses when geocoding", 300, true);
			ctlGeocodeMailing.RegisterCheckedChanged(OnCheckIncludeHomeWorkorMailing);
			Compactprogress.Step(3);
			
			// Explanation
			layout.y += 4;
			layout.CreateLabel("If you wish to alter your selection criteria, CANCEL this operation to begin again.", 450);
			layout.CloseGroup ();

			// Close the panel
			layout.CloseColumn ();
			layout.CloseGroupPanel ();

			// The options panel is set to header-only after it has been laid out.
			ctlgroup.HeaderOnly = true;
			ctlgroup = layout.OpenGroupPanel("Accuracy", ExtDesk_Icon.tick_24, 550, 100);

			layout.y += 5;
			layout.OpenColumn();
			ctlgroupopt = layout.OpenGroup("Choose Your Geocoding Source");
			ctlGeocodeAccurate01 = layout.CreateRadioButton("Accurate - pin located near rooftop - Cost $0.015 per address found.", 450);
			// The Tag is the accuracy level id that ActionProcess_GetJsonToPost sends: 1 for
			// rooftop.
			ctlGeocodeAccurate01.Tag = 1;
			layout.y -= 4;
			ctlGeocodeAccurate01.RegisterCheckedChanged(OnCheckAccuracy);
            Compactprogress.Step(4);

			ctlGeocodeAccurate02 = layout.CreateRadioButton("Less Accurate - typically pin located on the same block - Cost $0.01 per record found.", 450);
			// The less accurate choice is sent as level 0 and priced at DecCostForNOTRooftop.
			ctlGeocodeAccurate02.Tag = 0;
			layout.y -= 4;
			ctlGeocodeAccurate02.RegisterCheckedChanged(OnCheckAccuracy);
            Compactprogress.Step(5);

            // Close the panel
            layout.CloseGroup();
			layout.CloseColumn();
			layout.CloseGroupPanel();

			// Estimated number
			strText = "The following values include ONLY addresses that are NOT YET geocoded.";
			layout.x += 55;
			layout.CreateLabel(strText, 400);
			layout.NewLine();
			layout.x += 65;
			ctlEstimatedCountOfAddressesToGeoCode = layout.CreateTextBox("Count of addresses to geocode:", 250, 150, 150);
			// The count box also raises OnCheckAccuracy when its text changes.
			ctlEstimatedCountOfAddressesToGeoCode.RegisterTextChanged(OnCheckAccuracy);
			ctlEstimatedCountOfAddressesToGeoCode.ctlLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
			ctlEstimatedCountOfAddressesToGeoCode.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
			ctlEstimatedCountOfAddressesToGeoCode.ForeColor = SystemColors.ControlDarkDark; 
			ctlEstimatedCountOfAddressesToGeoCode.TextAlign = HorizontalAlignment.Left;
			// Both estimate boxes are disabled, so the user can read the figures but not type over
			// them.
			ctlEstimatedCountOfAddressesToGeoCode.Enabled = false;
			Compactprogress.Step(6);

			layout.y += 5;
			layout.x += 65;
			ctlEstimatedCostOfAddressesToGeoCode = layout.CreateTextBox("Your estimated cost:", 250, 150, 150);
			ctlEstimatedCostOfAddressesToGeoCode.ctlLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
			ctlEstimatedCostOfAddressesToGeoCode.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
			ctlEstimatedCostOfAddressesToGeoCode.ForeColor = SystemColors.ControlDarkDark; 
			ctlEstimatedCostOfAddressesToGeoCode.TextAlign = HorizontalAlignment.Right;
			ctlEstimatedCostOfAddressesToGeoCode.Enabled = false;
			Compactprogress.Step(7);


			// The spinner and its label are created hidden; RecalculateCost_Thread and
			// ActionProcess show them while work is running.
			this.ctlSpin = layout.CreateSpinProgress();
			ctlSpin.Stop();
			ctlSpin.Visible = false;
			ctlCalculationProgressLabel = layout.CreateLabel("Please wait while address counts are calculated...", 250);
			ctlCalculationProgressLabel.Visible = false;


			// The development-server checkbox exists only for developer users; everywhere else the
			// field stays null.
			if (context.global.Developer)
			{
				layout.NewLine();
				layout.x += 10;
				ctlGeocodeDevelopment = layout.CreateCheckBox("[Internal] Development server RabbitQueue", 300, true);
				layout.NewLine();
			}

            // Rooftop is selected by default, which matches the first cost rate used in the
            // initial estimate.
            ctlGeocodeAccurate01.Checked = true;
            Compactprogress.Step(8);

			ctlGeocodeHome.Checked = true;
			// The initial estimate runs directly on this thread so the boxes hold figures before
			// the dialog is shown and QueryStringToGeocode is set before OK can be pressed.
			RecalculateCost();
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "finished recalculating cost  ", ExtCore_Debug.GetSourceLoc());

			Compactprogress.Step(9);

			// The progress dialog's container is marked as closing before Close is called.
			Compactprogress.formContainer.CloseInProgress = true;
            Compactprogress.formContainer.Close();

        }
        #endregion

        #endregion

    }
}
