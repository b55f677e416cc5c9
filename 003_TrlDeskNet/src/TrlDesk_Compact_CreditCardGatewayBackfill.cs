/*
 * Shows a popup that builds a gateway backfill URL for one credit card provider and copies it to
 * the clipboard. The provider type on sqlcreditcard picks the endpoint path, with only types 1 and
 * 4 recognised, and also sets the window title. The URL's other parts are the primary database
 * name, the selected date range formatted yyyy-MM-dd, and, when the debug box is checked, an extra
 * debug flag. The copy button refuses ranges longer than 30 days; otherwise it builds the URL,
 * shows it in a read-only box and places it on the clipboard.
 */
#region

using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet {
    public class TrlDesk_Compact_CreditCardGatewayBackfill: TrlDesk_Panel_Popup {
        private ExtDesk_DateRangeSelector ctlDateRange;
        /// <summary>
        /// Must be set by the owner before PrepareControls, since both the title and GetUrl read
        /// its ProviderTypeId.
        /// </summary>
        public ExtCore_SqlTable_CreditCardProvider    sqlcreditcard;
        private ExtDesk_TextBox  ctlUrlLink;
        private ExtDesk_CheckBox ctlDebugMode;
        private ExtDesk_Button     ctlButtonCopy;

        #region Methods

        public TrlDesk_Compact_CreditCardGatewayBackfill(TrlCore_Context context,Control controlOwner): base(context,controlOwner) {
            this.WindowId = 51643;
            this.WindowPreferenceVersion = 1;
            }

        /// <summary>
        /// The URL path is database name, then provider endpoint, then the query, with
        /// forcesync=true always present. For an unknown provider type, it shows a message and
        /// returns an empty string, which the caller still writes to the box and copies.
        /// </summary>
        public string GetUrl()
        {
            string strFrom = "";
            string strTo = "";
            string dbname = "";
            string strProvider = "";
            StringBuilder builder = new System.Text.StringBuilder(); ;
            strFrom = ctlDateRange.ctlDateFrom.Value.ToString("yyyy-MM-dd");
            strTo = ctlDateRange.ctlDateTo.Value.ToString("yyyy-MM-dd");
            dbname  = context.global.sqldatabasePrimary.DatabaseNameProperty.Trim();
            if (sqlcreditcard.ProviderTypeId.Data == 1)
            {
                strProvider = "Authorizenet/TransactionListRequest.ashx";
            }
            else if (sqlcreditcard.ProviderTypeId.Data == 4)
            {
                strProvider = "Vanco/EFTTransactionActivity.ashx";
            }
            else
            {
                MessageBox.Show("Invalid credit card provider");
                return "";
            }
            if (ctlDebugMode.Checked)
                builder.AppendFormat("https://www.backfill.example/{0}/{1}?fromdate={2}&todate={3}&forcesync=true&debug=true", dbname, strProvider, strFrom, strTo);
            else
                builder.AppendFormat("https://www.backfill.example/{0}/{1}?fromdate={2}&todate={3}&forcesync=true", dbname, strProvider, strFrom, strTo);
            return builder.ToString();
        }
        public void OnClickCopyUrl(Object sender, EventArgs evArgs)
        {
            // Compares whole days, so a range of exactly 30 days is accepted and 31 is rejected.
            if ((ctlDateRange.ctlDateTo.Value - ctlDateRange.ctlDateFrom.Value).Days > 30)
            {
                MessageBox.Show("The maximum date range is 30 days,\nPlease adjust the 'fromdate=' and 'todate=' to a smaller window.");
            }
            else
            {
                ctlUrlLink.Text = GetUrl();
                // Copies the text just shown in the box, so the clipboard matches what the user
                // sees.
                Clipboard.SetDataObject(ctlUrlLink.Text);
                MessageBox.Show("Copied \n" + ctlUrlLink.Text + "\nGateway Backfill URL to Clipboard.", "Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            // The same provider type test used by GetUrl sets the title.
            if (sqlcreditcard.ProviderTypeId.Data == 1)
            {
                this.Text = "Credit Card BackFill Url for 'Auth.Net'";
            }
            else if (sqlcreditcard.ProviderTypeId.Data == 4)
            {
                this.Text = "Credit Card BackFill Url for 'Vanco'";
            }
            else
            {
                this.Text = "Credit Card BackFill Url for 'Unknown'";
            }

            ctlDebugMode = layout.CreateCheckBox("Debug Mode", true);
            ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
            layout.NewLine();
            ctlUrlLink = layout.CreateTextBox("Copy Url",190, 500, false);
            // The box is read-only, so its content comes only from the copy button.
            ctlUrlLink.ReadOnly = true;
            layout.x += 5;
            ctlButtonCopy = layout.CreateButton(null, 24, OnClickCopyUrl);
            ctlButtonCopy.Image = ExtDesk_Icon.paste_clipboard16;
            ctlButtonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlButtonCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
        #endregion Methods

        /// <summary>
        /// No parameters are checked before the popup runs.
        /// </summary>
        public override void VerifyParameters()
        {
            return;
        }

        //TrlDesk_Compact_CreditCardGatewayBackfill
        }
    } //Namespace
