/*
 * Holds the layout and behaviour settings for one form control, filled in from the attributes of
 * an XML element by the GetXml_ methods. Each reader handles one attribute. It first resets its
 * fields to a default and then overwrites them only when the attribute holds a value it
 * recognises, so reusing an instance on another element carries nothing over. Several values have
 * a matching *Set flag that tells an explicit attribute apart from the default. Numeric attributes
 * are converted through ExtCore_Convert using the context given to the constructor.
 */
using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_ControlInfo
    {
        public ExtCore_Context context { get; set; }

        public ExtDesk_ControlInfo(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Anchoring defaults to left and top, the same as the "1100" fallback in GetXml_Anchor.
        /// </summary>
        public bool AnchorLeft = true;
        public bool AnchorTop = true;
        public bool AnchorRight;
        public bool AnchorBottom;
        public AnchorStyles AnchorStylesSave { get; set; }
        public bool BindToDbColumn { get; set; } = true;
        /// <summary>
        /// Case codes as set by GetXml_Case: 1 lower, 2 mixed, 3 upper, with 2 as the default.
        /// </summary>
        public int CaseType { get; set; } = 2;
        public bool CaseSet { get; set; }
        public bool Comment { get; set; }
        public DockStyle Dock { get; set; }
        public int Height { get; set; }
        public bool HeightSet { get; set; }
        /// <summary>
        /// Link codes as set by GetXml_HyperLink: 0 none, 1 mailto, 2 http.
        /// </summary>
        public int HyperLink { get; set; }
        public string HyperLinkValue { get; set; }
        public int IndentWidth { get; set; }
        public string Label { get; set; }
        public bool LabelSet { get; set; }
        public int LabelWidth { get; set; }
        public bool LabelWidthSet { get; set; }
        public int MaxLength { get; set; }
        public string Name { get; set; }
        public bool NameSet { get; set; }
        public bool NewControl { get; set; }
        public bool NewLine { get; set; }
        public bool NewLineSet { get; set; }
        public ExtDesk_Form_ElemTypes Type { get; set; }
        public bool Updated { get; set; }
        public int Width { get; set; }
        public bool WidthSet { get; set; }

        /// <summary>
        /// Reads "anchor" as four characters for left, top, right and bottom, in that order, where
        /// '1' turns a side on. For example, "0110" anchors top and right. Any value whose length
        /// is not exactly four falls back to "1100", which is left and top.
        /// </summary>
        public void GetXml_Anchor(ExtCore_XmlElement xmlelement)
        {
            string strAnchor = xmlelement.GetAttribute("anchor");
            if (strAnchor.Length != 4)
            {
                strAnchor = "1100";
            }
            // Each flag is cleared before its character is checked, so only a '1' sets it and any
            // other character, such as '0' or 'x', leaves it off.
            AnchorLeft = false;
            if (strAnchor[0] == '1')
            {
                AnchorLeft = true;
            }
            AnchorTop = false;
            if (strAnchor[1] == '1')
            {
                AnchorTop = true;
            }
            AnchorRight = false;
            if (strAnchor[2] == '1')
            {
                AnchorRight = true;
            }
            AnchorBottom = false;
            if (strAnchor[3] == '1')
            {
                AnchorBottom = true;
            }
        }
        public void GetXml_Bind(ExtCore_XmlElement xmlelement)
        {
            // Binding stays on unless the attribute is exactly "no", so a missing value or any
            // other value keeps it bound.
            BindToDbColumn = true;
            if (xmlelement.GetAttribute("bind") == "no")
            {
                BindToDbColumn = false;
            }
        }
        public void GetXml_Case(ExtCore_XmlElement xmlelement)
        {
            CaseType = 2;
            CaseSet = false; // keeps track of whether the case attribute was set
            if (xmlelement.HasAttribute("case"))
            {
                CaseSet = true;
                switch (xmlelement.GetAttribute("case"))
                {
                    case "lower":
                        CaseType = 1;
                        break;
                    case "mixed":
                        CaseType = 2;
                        break;
                    case "upper":
                        CaseType = 3;
                        break;
                    // An unrecognised value such as "title" is treated like a missing attribute:
                    // mixed case, with CaseSet false.
                    default:
                        CaseType = 2;
                        CaseSet = false;
                        break;
                }
            }
        }
        public void GetXml_Dock(ExtCore_XmlElement xmlelement)
        {
            string strDock;
            strDock = xmlelement.GetAttribute("dock");
            // Matching is case-sensitive, so "Left" falls to the default, as does a missing
            // attribute, and both give DockStyle.None.
            switch (strDock)
            {
                case "left":
                    Dock = DockStyle.Left;
                    break;
                case "right":
                    Dock = DockStyle.Right;
                    break;
                case "top":
                    Dock = DockStyle.Top;
                    break;
                case "bottom":
                    Dock = DockStyle.Bottom;
                    break;
                case "fill":
                    Dock = DockStyle.Fill;
                    break;
                default:
                    Dock = DockStyle.None;
                    break;
            }
        }
        public void GetXml_Height(ExtCore_XmlElement xmlelement)
        {
            string strHeight;
            strHeight = xmlelement.GetAttribute("height");
            // Only a nonempty value counts as set. For example, height="25" gives Height 25 and
            // HeightSet true, while an empty value leaves 0 and false.
            Height = 0;
            HeightSet = false;
            if (strHeight != "")
            {
                Height = ExtCore_Convert.ToInt32(context, strHeight);
                HeightSet = true;
            }
        }
        public void GetXml_HyperLink(ExtCore_XmlElement xmlelement)
        {
            HyperLink = 0;
            if (xmlelement.HasAttribute("hyperlink"))
            {
                // Values other than "mailto" and "http" leave HyperLink at 0.
                switch (xmlelement.GetAttribute("hyperlink"))
                {
                    case "mailto":
                        HyperLink = 1;
                        break;
                    case "http":
                        HyperLink = 2;
                        break;
                }
            }
        }
        public void GetXml_LabelWidth(ExtCore_XmlElement xmlelement)
        {
            string strLabelWidth;
            strLabelWidth = xmlelement.GetAttribute("labelwidth");
            LabelWidth = 0;
            LabelWidthSet = false;
            if (strLabelWidth != "")
            {
                LabelWidth = ExtCore_Convert.ToInt32(context, strLabelWidth);
                LabelWidthSet = true;
            }
        }
        public void GetXml_MaxLength(ExtCore_XmlElement xmlelement)
        {
            string strMaxLength;
            strMaxLength = xmlelement.GetAttribute("maxlength");
            // No flag records whether maxlength was given, so 0 stands both for an absent
            // attribute and for an explicit 0.
            MaxLength = 0;
            if (strMaxLength != "")
            {
                MaxLength = ExtCore_Convert.ToInt32(context, strMaxLength);
            }
        }
        public void GetXml_NewLine(ExtCore_XmlElement xmlelement)
        {
            // Same rule as bind: only "no" turns the new line off.
            NewLine = true;
            if (xmlelement.GetAttribute("newline") == "no")
            {
                NewLine = false;
            }
        }
        public void GetXml_Url(ExtCore_XmlElement xmlelement)
        {
            // This reader tests for the attribute's presence rather than for an empty string, so a
            // missing url leaves null while a present url is taken as it is.
            HyperLinkValue = null;
            if (xmlelement.HasAttribute("url"))
            {
                HyperLinkValue = xmlelement.GetAttribute("url");
            }
        }
        public void GetXml_Width(ExtCore_XmlElement xmlelement)
        {
            string strWidth;
            strWidth = xmlelement.GetAttribute("width");
            Width = 0;
            WidthSet = false;
            // An empty string leaves Width at 0 with WidthSet false; any other text is parsed and
            // marks the width as set.
            if (strWidth != "")
            {
                Width = ExtCore_Convert.ToInt32(context, strWidth);
                WidthSet = true;
            }
        }
    }
}
