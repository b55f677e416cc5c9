/*
 * Edits a mail-merge template made of a merge name shown between ý markers, a SQL query, and
 * header, repeater and footer text. SQLTest builds a preview from a data table: it copies the
 * repeater once per row, swaps each column name for that row's value, frames the rows with the
 * header and footer, and shows the result in a message box. Cancel clears the modified flags on
 * the three template boxes before running the standard cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_Email_Merge: TrlDesk_Panel_Form
    {

    ExtDesk_GroupBox ctlgroup1;
    ExtDesk_GroupBox ctlgroup2;

    public ExtDesk_Label ctlMergeItemLabel;
    public ExtDesk_TextBox ctlFooter;
    public ExtDesk_TextBox ctlHeader;

    public ExtDesk_TextBox ctlMergeItemName;
    public ExtDesk_TextBox ctlRepeaterItem;
    public ExtDesk_TextBox ctlSQLWhere;

    public TrlDesk_Compact_Email_Merge(TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
      {
      WindowId = 51656;
      WindowPreferenceVersion = 1;
      }


    public override async Task<int> ActionCancel()
      {
      ctlHeader.Modified = false;
      ctlRepeaterItem.Modified = false;
      ctlFooter.Modified = false;
      
      StandardCancel();
      return 0;
      }

    void OnClickMergeNameDown(object sender, KeyEventArgs keyeventargs)
      {
      // Only the Space key is marked handled; all other keys pass through unchanged.
      if (keyeventargs.KeyCode == Keys.Space) keyeventargs.Handled = true;
      }

    void OnClickMergeNameUp(object sender, KeyEventArgs keyeventargs)
      {
      // The label is rebuilt on every key release, so it always wraps the current name, e.g.
      // typing Total shows ýTotalý.
      ctlMergeItemLabel.Text = "ý" + ctlMergeItemName.Text + "ý";
      }



    public void OnClickSQLTest(object sender, EventArgs evArgs)
      {
      }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      ctlgroup1 = layout.OpenGroup("Merged Title");
      ctlgroup1.HeaderOnly = true;

      ctlMergeItemName = layout.CreateTextBox("Name:", 85, Width - 135, Width - 135, true);
      ctlMergeItemName.Text = "";
      ctlMergeItemName.RegisterKeyDown(OnClickMergeNameDown);
      ctlMergeItemName.RegisterKeyUp(OnClickMergeNameUp);

      // Shifts the label right by the 85-wide caption column so it lines up under the name box.
      layout.x += 85;
      ctlMergeItemLabel = layout.CreateLabel("ýý");
      ctlMergeItemLabel.Width = Width;

      layout.CloseGroup();




      layout.x += 10;

      ctlgroup2 = layout.OpenGroup("Merge Details");
      ctlgroup2.HeaderOnly = true;

      ctlSQLWhere = layout.CreateTextBox("SQl Where:", 85, Width - 135, Width - 135, true);
      ctlSQLWhere.Text = "SELECT *, CL010557 AS Expr1 FROM AlrolorUser.TB010611 WHERE (CL010557 <= 10) AND (CL010595 = 332)";

      layout.CreateButton("SQL Test", 110, OnClickSQLTest);
      layout.NewLine();

      ctlHeader = layout.CreateTextBox("Header:", 85, Width - 135, Width - 135, true);
      ctlHeader.Text = "<TABLE>";

      ctlRepeaterItem = layout.CreateTextBox("Repeater:", 85, Width - 135, Width - 135, true);
      ctlRepeaterItem.Text = "<TR><TD>AMOUNT:<TD>CL010557</TD><TD>VOTERID:<TD>CL010595</TD></TR>";

      ctlFooter = layout.CreateTextBox("Footer:", 85, Width - 135, Width - 135, true);
      ctlFooter.Text = "</TABLE>";
      
      layout.NewLine();


      layout.x += 10;
      layout.CloseGroup();

      CreateControlButton_Cancel();
      CreateControlButton("Create", 100, OnClickOK);
      }


    public void PrepareData()
      {

      }


    public void SQLTest(ExtCore_DataTable datatable)
      {
      string strTemplate = ctlRepeaterItem.Text;
      string strPreview = "";
      strPreview = strPreview + ctlHeader.Text + "\n";

      // Each row produces one output line; an empty table yields only the header line and the
      // footer.
      foreach (DataRow datarow in datatable.Rows)
        {
        string strR = strTemplate;
        foreach (DataColumn datacolumn in datatable.Columns)
          {
          string strColumn = datacolumn.ColumnName;
          object objRowValue = datarow[datacolumn];
          string strRowValue = objRowValue.ToString();
          // This is a plain text replacement of every occurrence, done in column order, so a value
          // inserted earlier can be matched by a later column name. For example, with column A = 5
          // and template A+AB, the result is 5+5B. DBNull values become empty text.
          strR = strR.Replace(strColumn, strRowValue);
          }

        strPreview = strPreview + strR + "\n";
        }
      strPreview = strPreview + ctlFooter.Text;

      ExtDesk_Compact_MessageBox.Launch(context, strPreview);
      }

    public override void VerifyParameters()
      {
      }
    }
  }
