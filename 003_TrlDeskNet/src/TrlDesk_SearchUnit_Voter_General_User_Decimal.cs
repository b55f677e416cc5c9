/*
 * Provides a search panel with three From/To drop-down pairs, each bounding one voter user decimal
 * column with a BETWEEN condition. Prepare creates the pairs, fills them with "<ignore>", "0
 * (none)", "minimum"/"maximum" and preset amounts, tags each pair with its number and registers
 * the change handlers. When one side of an ignored pair is set, the handlers fill the other side
 * with "minimum" or "maximum". GetSql turns each pair that is not fully ignored into a numeric
 * range, runs each bound through SqlNumber, and joins the ranges before base GetSql_Common. The
 * shared voter table is flagged when the outcome is non-empty.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_SearchUnit_Voter_General_User_Decimal : TrlDesk_SearchUnit
        {
        /// <summary>
        /// Three From/To pairs, one per user decimal column. Prepare stores the pair number (1, 2
        /// or 3) in each control's Tag, and the change handlers use it to find the partner control.
        /// </summary>
        private ExtDesk_ComboBox ctlUserDecimal_1_From;
        private ExtDesk_ComboBox ctlUserDecimal_1_To;
        private ExtDesk_ComboBox ctlUserDecimal_2_From;
        private ExtDesk_ComboBox ctlUserDecimal_2_To;
        private ExtDesk_ComboBox ctlUserDecimal_3_From;
        private ExtDesk_ComboBox ctlUserDecimal_3_To;

        private TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_SearchUnit_Voter_General_User_Decimal(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
            : base(context)
            {
            this.sqlvoter = sqlvoter;
            // Panel type number for this unit, distinct from the 17650 and 17651 used by the other
            // units in this document.
            SearchPanelTypeId = 17652;
            SetWidth(445);
            }

        public override void Clear()
            {
            base.Clear();
            }

        /// <summary>
        /// The copy shares context and voter table, but its drop-downs are null until its own
        /// Prepare runs.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            ExtDesk_SearchUnit searchUnit;
            searchUnit = new TrlDesk_SearchUnit_Voter_General_User_Decimal(context
              , sqlvoter);

            return searchUnit;
            }

        /// <summary>
        /// Parses with invariant culture and NumberStyles.Number, so signs, a decimal point and
        /// thousands separators are accepted. A parsed value is rewritten in invariant form, so
        /// ".01" becomes "0.01" and "1,000" becomes "1000". Text that does not parse, such as
        /// "abc", is replaced by the fallback, so only the rewritten number or a constant reaches
        /// the SQL string.
        /// </summary>
        private static string SqlNumber(string value, string fallback)
            {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return fallback;
            }

        /// <summary>
        /// Reads the combo boxes' Text, not their item values, so typed amounts work as well as
        /// chosen ones. Each active pair adds one BETWEEN condition, joined to the rest with
        /// StringFromAnd.
        /// </summary>
        public override string GetSql()
            {
            string stringWhere;
            string result = "";

            // A pair is skipped only when both sides read "<ignore>"; if either side is set, the
            // pair contributes a condition.
            if ((ctlUserDecimal_1_From.Text != "<ignore>") || (ctlUserDecimal_1_To.Text != "<ignore>"))
                {
                string From;

                From = ctlUserDecimal_1_From.Text;
                // An empty or ignored From, or "minimum", becomes the ".01" lower bound, so zero
                // rows are excluded unless "0 (none)" is chosen, which maps to 0.
                if ((From == "minimum") || (From == "") || (From == "<ignore>"))
                    From = StrMinimumAmount;
                else if (From == "0 (none)")
                    From = "0";
                else
                    {
                    // Just Leave From in it's current state
                    }
                // Example: From "<ignore>" becomes ".01", then "0.01"; From "abc" also falls back
                // to "0.01".
                From = SqlNumber(From, StrMinimumAmount);

                string To;

                To = ctlUserDecimal_1_To.Text;
                // An empty or ignored To, or "maximum", becomes 9999999999; "0 (none)" maps to 0.
                if ((To == "maximum") || (To == "") || (To == "<ignore>"))
                    To = StrMaximumAmount;
                else if (To == "0 (none)")
                    To = "0";
                else
                    {
                    // Just Leave To in it's current state
                    }
                To = SqlNumber(To, StrMaximumAmount);

                // Example: From "<ignore>" and To "500" give "(column BETWEEN 0.01 AND 500)"; both
                // "0 (none)" give "BETWEEN 0 AND 0".
                stringWhere = "(" + sqlvoter.UserDecimal01.SqlColName + " BETWEEN " + From + " AND " + To + ")";
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);
                }

            // Same mapping as pair 1, applied to UserDecimal02.
            if ((ctlUserDecimal_2_From.Text != "<ignore>") || (ctlUserDecimal_2_To.Text != "<ignore>"))
                {
                string From;

                From = ctlUserDecimal_2_From.Text;
                if ((From == "minimum") || (From == "") || (From == "<ignore>"))
                    From = StrMinimumAmount;
                else if (From == "0 (none)")
                    From = "0";
                else
                    {
                    // Just Leave From in it's current state
                    }
                From = SqlNumber(From, StrMinimumAmount);

                string To;

                To = ctlUserDecimal_2_To.Text;
                if ((To == "maximum") || (To == "") || (To == "<ignore>"))
                    To = StrMaximumAmount;
                else if (To == "0 (none)")
                    To = "0";
                else
                    {
                    // Just Leave To in it's current state
                    }
                To = SqlNumber(To, StrMaximumAmount);

                stringWhere = "(" + sqlvoter.UserDecimal02.SqlColName + " BETWEEN " + From + " AND " + To + ")";
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);
                }

            // Same mapping as pair 1, applied to UserDecimal03.
            if ((ctlUserDecimal_3_From.Text != "<ignore>") || (ctlUserDecimal_3_To.Text != "<ignore>"))
                {
                string From;

                From = ctlUserDecimal_3_From.Text;
                if ((From == "minimum") || (From == "") || (From == "<ignore>"))
                    From = StrMinimumAmount;
                else if (From == "0 (none)")
                    From = "0";
                else
                    {
                    // Just Leave From in it's current state
                    }
                From = SqlNumber(From, StrMinimumAmount);

                string To;

                To = ctlUserDecimal_3_To.Text;
                if ((To == "maximum") || (To == "") || (To == "<ignore>"))
                    To = StrMaximumAmount;
                else if (To == "0 (none)")
                    To = "0";
                else
                    {
                    // Just Leave To in it's current state
                    }
                To = SqlNumber(To, StrMaximumAmount);

                stringWhere = "(" + sqlvoter.UserDecimal03.SqlColName + " BETWEEN " + From + " AND " + To + ")";
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);
                }

            // Runs after all three pairs so the base class sees the combined string.
            result = base.GetSql_Common(result);

            if (result != "")
                {
                sqlvoter.UsedInSQLWhere = true;
                }

            return result;
            }

        /// <summary>
        /// Default bounds that GetSql and SqlNumber substitute when a side is open or unparseable.
        /// </summary>
        private static string StrMaximumAmount = "9999999999";
        private static string StrMinimumAmount = ".01";

        /// <summary>
        /// Adds eight preset amounts, from 10 to 2000, each with matching display text and value.
        /// </summary>
        public void LoadAmounts(ExtDesk_ComboBox combobox)
            {
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
            }

        /// <summary>
        /// When a From box moves off "&lt;ignore&gt;" while its partner To still reads
        /// "&lt;ignore&gt;", sets that To to "maximum", so the pair reads as an open-ended range
        /// upward.
        /// </summary>
        public void OnTextChanged_From(object sender, EventArgs evArgs)
            {
            // If the To handler is mid-change, this call was triggered by its update, so it
            // returns without acting.
            if (FlgChangingTo)
                {
                // Already Changing To, avoid recursive call
                return;
                }

            // Set for the duration of the update so that a To change raised by SetIndex_Text
            // returns early in OnTextChanged_To. Every exit path resets it.
            FlgChangingFrom = true;

            ExtDesk_ComboBox p_comboBox;
            int ControlType = 0;

            if (sender is ExtDesk_ComboBox)
                {
                p_comboBox = (ExtDesk_ComboBox)sender;

                // The Tag holds the pair number assigned in Prepare.
                ControlType = (int)p_comboBox.Tag;

                // Returning to "<ignore>" leaves the partner alone.
                if (p_comboBox.Text == "<ignore>")
                    {
                    FlgChangingFrom = false;
                    return;
                    }
                }
            else
                {
                // For a sender that is not a combo box, ControlType stays 0, so the switch's
                // default also runs and the error is shown a second time.
                TrlCore_Util.DisplayError_SupportPhone(context, "Sam Carter messed up this search for you, please call him at this number to complain.");
                }

            // Only the partner in the same pair is touched, and only if it is still ignored; a
            // value the user already chose is kept.
            switch (ControlType)
                {
                case 1:
                    if (ctlUserDecimal_1_To.Text == "<ignore>")
                        {
                        ctlUserDecimal_1_To.SetIndex_Text("maximum");
                        }
                    break;

                case 2:
                    if (ctlUserDecimal_2_To.Text == "<ignore>")
                        {
                        ctlUserDecimal_2_To.SetIndex_Text("maximum");
                        }
                    break;

                case 3:
                    if (ctlUserDecimal_3_To.Text == "<ignore>")
                        {
                        ctlUserDecimal_3_To.SetIndex_Text("maximum");
                        }
                    break;

                default:
                    TrlCore_Util.DisplayError_SupportPhone(context, "Sam Carter messed up this search for you, please call him at this number to complain.");
                    break;
                }

            FlgChangingFrom = false;
            }

        /// <summary>
        /// Guard flags shared by the two handlers to stop them from triggering each other in a
        /// loop.
        /// </summary>
        private bool FlgChangingFrom = false;
        private bool FlgChangingTo = false;

        /// <summary>
        /// Mirror of OnTextChanged_From: when a To box moves off "&lt;ignore&gt;", an ignored
        /// partner From is set to "minimum".
        /// </summary>
        public void OnTextChanged_To(object sender, EventArgs evArgs)
            {
            // Returns early when the From handler is the one making this change.
            if (FlgChangingFrom)
                {
                // Already Changing From, avoid recursive call
                return;
                }

            FlgChangingTo = true;

            ExtDesk_ComboBox p_comboBox;
            int ControlType = 0;

            if (sender is ExtDesk_ComboBox)
                {
                p_comboBox = (ExtDesk_ComboBox)sender;

                ControlType = (int)p_comboBox.Tag;

                if (p_comboBox.Text == "<ignore>")
                    {
                    FlgChangingTo = false;
                    return;
                    }
                }
            else
                {
                TrlCore_Util.DisplayError_SupportPhone(context, "Sam Carter messed up this search for you, please call him at this number to complain.");
                }

            // Tag 1 to 3 selects the partner From; any other value shows the support error.
            switch (ControlType)
                {
                case 1:
                    if (ctlUserDecimal_1_From.Text == "<ignore>")
                        {
                        ctlUserDecimal_1_From.SetIndex_Text("minimum");
                        }
                    break;

                case 2:
                    if (ctlUserDecimal_2_From.Text == "<ignore>")
                        {
                        ctlUserDecimal_2_From.SetIndex_Text("minimum");
                        }
                    break;

                case 3:
                    if (ctlUserDecimal_3_From.Text == "<ignore>")
                        {
                        ctlUserDecimal_3_From.SetIndex_Text("minimum");
                        }
                    break;

                default:
                    TrlCore_Util.DisplayError_SupportPhone(context, "Sam Carter messed up this search for you, please call him at this number to complain.");
                    break;
                }

            FlgChangingTo = false;
            }

        /// <summary>
        /// Builds three rows, each with a label, a From box, a "to" label and a To box. It then
        /// fills the lists and sets every box to "&lt;ignore&gt;". Tags and handlers come only
        /// after that.
        /// </summary>
        public override void Prepare()
            {
            ExtDesk_Label label;
            ExtDesk_Layout layout = Prepare_Prolog("User Fields, Decimals", ExtDesk_Icon.core2properties24);
            // Fixed width for layout labels in this panel.
            layout.intLabelWidth = 181;
            layout.OpenColumn();

            // Starts at 75, and each FindLabelSize_Static call receives the previous result
            // together with one user decimal label, so the shared label width depends on all three
            // labels.
            int intMaxWidth = 75;
            intMaxWidth = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserDecimal01.Label, intMaxWidth);
            intMaxWidth = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserDecimal02.Label, intMaxWidth);
            intMaxWidth = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserDecimal03.Label, intMaxWidth);

            label = layout.CreateLabel(context.globalLabel.General_UserDecimal01.Label, intMaxWidth);

            // AllowEdit lets the user type amounts not in the list, which is why GetSql passes
            // every value through SqlNumber.
            ctlUserDecimal_1_From = layout.CreateComboBox(null, 100, 10, false);
            ctlUserDecimal_1_From.ctlLabel = label;
            ctlUserDecimal_1_From.AllowEdit();
            // Only the From box is associated with the row label, though both boxes of the pair
            // point to it through ctlLabel.
            label.AssociateControl(ctlUserDecimal_1_From);

            layout.CreateLabel("to", 15);

            ctlUserDecimal_1_To = layout.CreateComboBox(null, 100, 10, true);
            ctlUserDecimal_1_To.ctlLabel = label;
            ctlUserDecimal_1_To.AllowEdit();

            label = layout.CreateLabel(context.globalLabel.General_UserDecimal02.Label, intMaxWidth);

            ctlUserDecimal_2_From = layout.CreateComboBox(null, 100, 10, false);
            ctlUserDecimal_2_From.ctlLabel = label;
            ctlUserDecimal_2_From.AllowEdit();
            label.AssociateControl(ctlUserDecimal_2_From);

            layout.CreateLabel("to", 15);

            ctlUserDecimal_2_To = layout.CreateComboBox(null, 100, 10, true);
            ctlUserDecimal_2_To.ctlLabel = label;
            ctlUserDecimal_2_To.AllowEdit();

            label = layout.CreateLabel(context.globalLabel.General_UserDecimal03.Label, intMaxWidth);

            ctlUserDecimal_3_From = layout.CreateComboBox(null, 100, 10, false);
            ctlUserDecimal_3_From.ctlLabel = label;
            ctlUserDecimal_3_From.AllowEdit();
            label.AssociateControl(ctlUserDecimal_3_From);

            layout.CreateLabel("to", 15);

            ctlUserDecimal_3_To = layout.CreateComboBox(null, 100, 10, true);
            ctlUserDecimal_3_To.ctlLabel = label;
            ctlUserDecimal_3_To.AllowEdit();

            layout.NewLine();
            layout.CloseColumn();

            layout.OpenColumn();
            layout.NewLine();
            layout.CloseColumn();

            layout.OpenColumn();
            layout.CloseColumn();

            // Prepare the numbers for the drop-down boxes.

            ctlUserDecimal_1_From.Add("<ignore>", -1);
            // Item values are not read by GetSql, which works from Text. "0 (none)" and "minimum"
            // share value 0, yet GetSql maps them to 0 and 0.01.
            ctlUserDecimal_1_From.Add("0 (none)", 0);
            ctlUserDecimal_1_From.Add("minimum", 0);
            LoadAmounts(ctlUserDecimal_1_From);

            // Set before the handlers are registered, so this initial text does not trigger the
            // partner updates.
            ctlUserDecimal_1_From.Text = "<ignore>";

            ctlUserDecimal_1_To.Add("<ignore>", -1);
            ctlUserDecimal_1_To.Add("0 (none)", 0);
            LoadAmounts(ctlUserDecimal_1_To);
            // "maximum" is added after the preset amounts, so it is last in To lists, while
            // "minimum" precedes the amounts in From lists.
            ctlUserDecimal_1_To.Add("maximum", 0);

            ctlUserDecimal_1_To.Text = "<ignore>";

            ctlUserDecimal_2_From.Add("<ignore>", -1);
            ctlUserDecimal_2_From.Add("0 (none)", 0);
            ctlUserDecimal_2_From.Add("minimum", 0);
            LoadAmounts(ctlUserDecimal_2_From);

            ctlUserDecimal_2_From.Text = "<ignore>";

            ctlUserDecimal_2_To.Add("<ignore>", -1);
            ctlUserDecimal_2_To.Add("0 (none)", 0);
            LoadAmounts(ctlUserDecimal_2_To);
            ctlUserDecimal_2_To.Add("maximum", 0);

            ctlUserDecimal_2_To.Text = "<ignore>";

            ctlUserDecimal_3_From.Add("<ignore>", -1);
            ctlUserDecimal_3_From.Add("0 (none)", 0);
            ctlUserDecimal_3_From.Add("minimum", 0);
            LoadAmounts(ctlUserDecimal_3_From);

            ctlUserDecimal_3_From.Text = "<ignore>";

            ctlUserDecimal_3_To.Add("<ignore>", -1);
            ctlUserDecimal_3_To.Add("0 (none)", 0);
            LoadAmounts(ctlUserDecimal_3_To);
            ctlUserDecimal_3_To.Add("maximum", 0);

            ctlUserDecimal_3_To.Text = "<ignore>";

            // Tags must be assigned before the handlers are registered, because the handlers read
            // Tag to find the partner box.
            ctlUserDecimal_1_From.Tag = 1;
            ctlUserDecimal_1_To.Tag = 1;
            ctlUserDecimal_2_From.Tag = 2;
            ctlUserDecimal_2_To.Tag = 2;
            ctlUserDecimal_3_From.Tag = 3;
            ctlUserDecimal_3_To.Tag = 3;

            ctlUserDecimal_1_From.RegisterTextChanged(OnTextChanged_From);
            ctlUserDecimal_1_To.RegisterTextChanged(OnTextChanged_To);
            ctlUserDecimal_2_From.RegisterTextChanged(OnTextChanged_From);
            ctlUserDecimal_2_To.RegisterTextChanged(OnTextChanged_To);
            ctlUserDecimal_3_From.RegisterTextChanged(OnTextChanged_From);
            ctlUserDecimal_3_To.RegisterTextChanged(OnTextChanged_To);

            // Runs only after all controls are created, filled and wired.
            Prepare_Epilog();
            }
        }
    }
