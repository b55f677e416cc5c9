/*
 * Pops up a read-only grid of the selected recipients, with an Id column and an Email Address
 * column. PrepareControls must build the list view before the owner fills it through AddItem,
 * because AddItem writes straight into that control.
 */
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_Email_ListView: TrlDesk_Panel_Popup
    {

    ExtDesk_ListView ctlListView;

    ColumnHeader ChEmail;
    ColumnHeader ChId;


    public TrlDesk_Compact_Email_ListView(TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
      {
      WindowId = 51655;
      WindowPreferenceVersion = 1;
      }


    /// <summary>
    /// Each call appends one row, with the id in the first cell and the name in the second;
    /// repeated ids are not checked.
    /// </summary>
    public void AddItem(int intId, string strName, bool flgValue)
      {
      ListViewItem item = new ListViewItem(intId.ToString());
      item.SubItems.Add(strName);
      ctlListView.Items.Add(item);
      }



    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      Text = " Selected Recipient(s)";

      ctlListView = layout.CreateListView(350, 400);

      ChId = new ColumnHeader();
      ChId.Width = 30;
      ChId.Text = "Id";
      ChEmail = new ColumnHeader();
      // The width is set relative to the panel, leaving 60 for the id column and margins, so a
      // 400-wide panel gives 340.
      ChEmail.Width = Width - 60;
      ChEmail.Text = "Email Address";
      ctlListView.Columns.Add(ChId);
      ctlListView.Columns.Add(ChEmail);

      ChId = ctlListView.AddHeader("Id", 30);
      ChEmail = ctlListView.AddHeader("Email Address", 60);


      ctlListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      // Selection covers whole rows, one at a time, and stays highlighted when focus leaves the
      // list.
      ctlListView.FullRowSelect = true;
      ctlListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      ctlListView.GridLines = true;
      ctlListView.CheckBoxes = false;
      ctlListView.HideSelection = false;
      ctlListView.MultiSelect = false;
      ctlListView.Name = "listView1";
      ctlListView.TabIndex = 0;
      ctlListView.View = System.Windows.Forms.View.Details;
      }



    public override void VerifyParameters()
      {
      }

    }
  }
