/*
 * Lets a user try a regular expression against a sample text. PrepareControls lays out an
 * expression box, a text box and a result label, prefilled with a pattern and a text that it
 * matches. The "Run Exp" button calls OnClickTest, which compiles the current expression and
 * writes the match count, whether a first match exists and the current time into the label.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
using System.Text.RegularExpressions;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_RegularExpressionTest : TrlDesk_Panel_Form
    {
        //  Control declarations.

        ExtDesk_Label ctlResult;
        ExtDesk_TextBox ctlExpression;
        ExtDesk_TextBox ctlTextWork;

        //  Constructors.

        public TrlDesk_Compact_RegularExpressionTest(TrlCore_Context context, Control controlOwner)
        : base(context, controlOwner)
        {
        WindowId                  =51827;
        WindowPreferenceVersion   =1;
        }

        //	Button handlers.

        public void OnClickTest(object sender, EventArgs evArgs)
        {
        string   strText;
        string   strErr = "";
        Regex    rex;
        Match    mtc;
        MatchCollection mtcc;

        strText = ctlTextWork.Text;

        try {
            // IgnorePatternWhitespace makes unescaped spaces in the expression count for nothing
            // and lets # start a comment, so a pattern that needs a literal space must escape it.
            // An invalid pattern throws here and lands in the catch.
            rex = new Regex(ctlExpression.Text, RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            mtc = rex.Match(strText);           //  Gets first match.
            mtcc = rex.Matches(strText);        //  Gets all matches.
            // With the prefilled values the label shows a count of 1 and Success True. The time
            // shows that each click reran the test, even when the result is unchanged.
            ctlResult.Text = "Result: " + mtcc.Count.ToString() + "\nSuccess: " + mtc.Success.ToString() + "\nDate: " + DateTime.Now.ToString();
            }
            catch (Exception ex)
            {

            // Any failure, such as a bad pattern, replaces the whole result text with the error
            // message.
            strErr = ex.GetMessage();
            ctlResult.Text = strErr;
            }


        }

        //  Panel preparation.

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
        string strPtn;

        strPtn = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

        layout.OpenColumn();
            ctlExpression = layout.CreateTextBox("RegExp:", 400, 500);
            ctlExpression.Text = strPtn;

        layout.NewLine();
        layout.x += 10;

            ctlTextWork = layout.CreateTextBox("Text:", 400, 500);
            ctlTextWork.Text = "MyName@domain.com";

        layout.NewLine();
        layout.x += 10;

            ctlResult = layout.CreateLabel("Result:", 400, 100);

        layout.CloseColumn();

        CreateControlButton_Cancel();

        CreateControlButton("Run Exp", new EventHandler(OnClickTest));
        }

        //  Preparation of data.

        public override void VerifyParameters()
        {
        }
        }
        }
