/*
 * Manages a list of free-text records that are stored as one XML string in the disclosure report's
 * TextRecordSet. The group panel loads that XML into one record panel per Row, or one blank panel
 * if the string is empty, and places a Create Additional button below the last record. Serialize
 * writes the records back under the same element names and skips blank ones. Each record's text
 * changes call back into the group, which enables the button only while the last record has
 * content.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_FecTextRecordGroup : TrlDesk_Panel
    {
        /// <summary>
        /// Reset at the start of Serialize and incremented by each record that writes a Row, so
        /// after a call it counts only records whose content is not blank.
        /// </summary>
        public int RecordsSerialized { get; set; } = 0;
        public ExtDesk_Button ctlCreateAdditional { get; set; }
        public List<TrlDesk_Panel_FecTextRecord> TextRecordList { get; set; }
        TrlDesk_Card_Disclosure_FEC FormDisclosure { get; }
        public FecData FecData { get; }
        /// <summary>
        /// Stays false until PrepareControls_LoadXml has created the Create Additional button.
        /// SetControlsEnableState checks it because setting record text during loading fires
        /// OnTextChanged before that button exists.
        /// </summary>
        bool InitializationComplete = false;
        private TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get { return FecData.SqlDisc; } }
        public TrlDesk_Panel_FecTextRecordGroup(TrlCore_Context context, TrlDesk_Card_Disclosure_FEC carddisclosureFEC, FecData fecData) : base(context)
        {
            FormDisclosure = carddisclosureFEC;
            FecData = fecData;
            TextRecordList = new List<TrlDesk_Panel_FecTextRecord>();
        }
        /// <summary>
        /// True as soon as any record has content that is not blank after trimming; Serialize uses
        /// it to return an empty string when no record would be written.
        /// </summary>
        public bool IsMiscTextPresent()
        {
            foreach (TrlDesk_Panel_FecTextRecord ctl in TextRecordList)
            {
                if (ctl.IsMiscTextPresent())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Positions the new record relative to the last one in TextRecordList. It sits 20 pixels
        /// below the previous record, and the button moves 30 pixels below the new one, the same
        /// spacing that loading uses. The button is then disabled, because the new last record has
        /// no text yet.
        /// </summary>
        public void OnClickCreateAdditional(object sender, EventArgs eventargs)
        {
            TrlDesk_Panel_FecTextRecord previous = TextRecordList[TextRecordList.Count - 1];

            TrlDesk_Panel_FecTextRecord New = new TrlDesk_Panel_FecTextRecord(context, this);
            New.PrepareControls();
            TextRecordList.Add(New);
            New.Top = previous.Bottom + 20;
            Controls.Add(New);
            ctlCreateAdditional.Top = New.Bottom + 30;
            SetControlsEnableState();
        }

        public override void PrepareControls()
        {
            PrepareControls_LoadXml(SqlDisc.TextRecordSet.Text);
        }
        /// <summary>
        /// An empty string produces one blank record. Otherwise each Row under Rows in the TB019000
        /// root becomes a record, reading the same four child names that
        /// TrlDesk_Panel_FecTextRecord.Serialize writes.
        /// </summary>
        public void PrepareControls_LoadXml(string strXml)
        {
            ExtDesk_Layout layout = OpenLayout();
            TrlDesk_Panel_FecTextRecord ctlRecord = null;
            TrlDesk_Panel_FecTextRecord ctlLast = null;

            if (strXml == "")
            {
                ctlRecord = new TrlDesk_Panel_FecTextRecord(context, this);
                ctlRecord.PrepareControls();
                TextRecordList.Add(ctlRecord);
                layout.PlaceControl(ctlRecord);
                layout.NewLine();
                ctlLast = ctlRecord;
            }
            else
            {
                ExtCore_XmlDocument xmldoc = new ExtCore_XmlDocument(context);
                xmldoc.LoadXml(strXml);
                ExtCore_XmlElement eleTrlData = xmldoc.GetDocumentElement_NonConditional("TB019000");
                ExtCore_XmlElement eleRows = eleTrlData.GetElement_NonConditional("Rows");
                foreach (ExtCore_XmlElement ele in eleRows.ChildNodes)
                {
                    // Any child of Rows that is not a Row stops loading with an exception instead
                    // of being skipped.
                    if (ele.Name != "Row")
                        throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Panel\\TrlDesk_Panel_FecTextRecordGroup.CS", "PrepareControls_LoadXml", 106);
                    string strTranid = ele.GetChildString("CL044501", "");
                    string strBackRefFormType = ele.GetChildString("CL019002", "");
                    string strBackRefTranId = ele.GetChildString("CL019003", "");
                    string strContent = ele.GetChildString("CL019004", "");
                    ctlRecord = new TrlDesk_Panel_FecTextRecord(context, this);
                    ctlRecord.PrepareControls();
                    // The stored id is kept, so serializing again reuses it instead of generating
                    // a new one.
                    ctlRecord.TranId = strTranid;
                    ctlRecord.ctlBackRefFormType.Text = strBackRefFormType;
                    ctlRecord.ctlBackRefTranID.Text = strBackRefTranId;
                    ctlRecord.ctlContent.Text = strContent;
                    TextRecordList.Add(ctlRecord);
                    layout.PlaceControl(ctlRecord);
                    layout.NewLine();
                    ctlLast = ctlRecord;
                    // Each following record starts 20 pixels below the bottom of the previous
                    // record.
                    layout.y = ctlLast.Bottom + 20;
                }
            }

            // The button is indented 180 pixels and placed 30 pixels below the last record;
            // OnClickCreateAdditional later moves it down to keep that gap.
            layout.x += 180;
            layout.y = ctlLast.Bottom + 30;
            ctlCreateAdditional = layout.CreateButton("Create Additional", 200, new EventHandler(OnClickCreateAdditional));

            Dock = DockStyle.Fill;
            AutoScroll = true;
            // Set just before SetControlsEnableState so that the call actually reaches
            // ctlCreateAdditional.
            InitializationComplete = true;
            SetControlsEnableState();
        }
        /// <summary>
        /// Returns an empty string when no record has content, which PrepareControls_LoadXml turns
        /// back into one blank record. Otherwise it writes TB019000, then Rows, then one Row for
        /// each record that is not blank.
        /// </summary>
        public string Serialize()
        {
            RecordsSerialized = 0;
            if (!IsMiscTextPresent())
                return "";
            StringWriter stringwriter = new StringWriter();
            ExtCore_XmlTextWriter xmlwriter = new ExtCore_XmlTextWriter(context, stringwriter);
            xmlwriter.Formatting = Formatting.None;
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteStartElement("TB019000");
            xmlwriter.WriteStartElement("Rows");
            foreach (TrlDesk_Panel_FecTextRecord ctl in TextRecordList)
            {
                ctl.Serialize(xmlwriter);
            }

            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndDocument();
            xmlwriter.Close();
            string strMisc = stringwriter.ToString();

            // The written text is parsed once more before it is returned; the parsed document is
            // discarded, and only the act of loading it matters.
            const bool validate_xml = true;
            if (validate_xml)
            {
                ExtCore_XmlDocument xmldoc = new ExtCore_XmlDocument(context);
                xmldoc.LoadXml(strMisc);
            }

            return strMisc;
        }
        /// <summary>
        /// Enables the button only when the last record has content. The check does not trim, so
        /// whitespace-only text enables the button even though Serialize would skip that record.
        /// </summary>
        public void SetControlsEnableState()
        {
            if (!InitializationComplete)
                return;
            TrlDesk_Panel_FecTextRecord ctlLastText = TextRecordList[TextRecordList.Count - 1];
            if (ctlLastText.ctlContent.Text == "")
                ctlCreateAdditional.Enabled = false;
            else
                ctlCreateAdditional.Enabled = true;
        }
    }
    /// <summary>
    /// A single editable text record: a back-reference form type, a back-reference transaction id,
    /// and up to 4,000 characters of content.
    /// </summary>
    public class TrlDesk_Panel_FecTextRecord : TrlDesk_Panel
    {
        public TrlDesk_Panel_FecTextRecordGroup RecordGroup { get; }
        public string TranId { get; set; } = "";
        public ExtDesk_RichTextPanel ctlContent { get; set; }
        private ExtDesk_ToolStripLabel ctlContentLength { get; set; }
        public ExtDesk_ComboBox ctlBackRefFormType { get; set; }
        public ExtDesk_TextBox ctlBackRefTranID { get; set; }
        public ExtDesk_GroupBox groupboxTextRecord { get; set; }
        public TrlDesk_Panel_FecTextRecord(TrlCore_Context context, TrlDesk_Panel_FecTextRecordGroup recordGroup) : base(context)
        {
            RecordGroup = recordGroup;
        }
        /// <summary>
        /// For example, with 12 characters of content it returns 'Max 4,000 Chars (in use : 12)'.
        /// OnTextChanged refreshes the label with it.
        /// </summary>
        string GetMaxLengthText()
        {
            return string.Format("Max 4,000 Chars (in use : {0})", ctlContent.Text.Length);
        }
        /// <summary>
        /// Builds 'TX' followed by the hour, minute, second and millisecond, so 14:05:09.123 gives
        /// 'TX140509123'. The 10 ms wait before reading the clock stops records serialized back to
        /// back from reading the same millisecond. The value has no date part.
        /// </summary>
        string GetTranId()
        {
            System.Threading.Tasks.Task.Delay(10).Wait();
            string strTime = DateTime.Now.ToString("HHmmssfff");
            string strTranId = "TX" + strTime;
            return strTranId;
        }
        /// <summary>
        /// Content that is blank or only whitespace writes nothing and is not counted. An id is
        /// generated only on the first write that has content and is kept in TranId, so later calls
        /// write the same id.
        /// </summary>
        public void Serialize(ExtCore_XmlTextWriter xmlwriter)
        {
            if (ctlContent.Text.Trim() == "")
                return;
            if (TranId == "")
                TranId = GetTranId();
            xmlwriter.WriteStartElement("Row");
            xmlwriter.WriteElementString("CL044501", TranId);
            xmlwriter.WriteElementString("CL019002", ctlBackRefFormType.Text);
            xmlwriter.WriteElementString("CL019003", ctlBackRefTranID.Text);
            xmlwriter.WriteElementString("CL019004", ctlContent.Text);
            xmlwriter.WriteEndElement();
            RecordGroup.RecordsSerialized++;
        }
        public bool IsMiscTextPresent()
        {
            if (ctlContent.Text.Trim() == "")
                return false;
            else
                return true;
        }
        /// <summary>
        /// Updates the length label and asks the group to recheck the Create Additional button,
        /// because this record may be the last one.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs ventargs)
        {
            ctlContentLength.Text = GetMaxLengthText();
            RecordGroup.SetControlsEnableState();
        }
        public override void PrepareControls()
        {
            ExtDesk_Layout layout = OpenLayout();
            layout.x += 8;
            layout.y += 10;
            layout.y += 5;

            groupboxTextRecord = layout.OpenGroup("Text Record");
            layout.OpenColumn(140);
            layout.y += 5;
            ctlBackRefFormType = layout.CreateComboBox("Back Ref Form / Schedule", 120, 8);
            ctlBackRefTranID = layout.CreateTextBox("Back Ref Tran ID", 120, 20);
            layout.y += 3;
            ctlContent = layout.CreateRichTextPanel(480, 120, true, false);
            layout.CloseColumn();
            layout.CloseGroup();

            Width = 500;
            Height = 200;

            // DropDown style lets the user type a form type other than the four listed entries.
            ctlBackRefFormType.DropDownStyle = ComboBoxStyle.DropDown;
            LoadFormType();

            // The limit matches the 4,000 shown in the length label. The handler is registered
            // here, so text set after PrepareControls, as during loading, also fires
            // OnTextChanged.
            ctlContent.richtextbox.MaxLength = 4000;
            ctlContent.richtextbox.RegisterTextChanged(OnTextChanged);
            ctlContent.ToolStrip.AddSeparator();
            ctlContentLength = ctlContent.ToolStrip.AddLabel(GetMaxLengthText(), "FEC allows a maximum of 4,000 text characters.");
        }
        public void LoadFormType()
        {
            // constant below, needed for the FEC
            ctlBackRefFormType.Items.Add("F3A");
            ctlBackRefFormType.Items.Add("F3N");
            ctlBackRefFormType.Items.Add("F3XA");
            ctlBackRefFormType.Items.Add("F3XN");
        }
    }
}
