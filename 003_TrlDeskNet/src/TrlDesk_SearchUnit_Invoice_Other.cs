/*
 * Builds the WHERE fragment for an invoice search from two choices: an expenditure category and a
 * paid/unpaid state. Prepare gives each combo box a leading <ignore> entry. GetSql adds a
 * condition only for a real choice, passes the result through GetSql_Common, and flags the invoice
 * table when the result is non-empty.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_Invoice_Other : TrlDesk_SearchUnit
    {
    public ExtDesk_ComboBox ctlCategory;
    public ExtDesk_ComboBox ctlPaid;
    public TrlCore_SqlTable_Invoice sqlinvoice;
    public TrlCore_SqlTable_Payee sqlpayee;

    public TrlDesk_SearchUnit_Invoice_Other(TrlCore_Context context, TrlCore_SqlTable_Invoice sqlinvoice) : base(context)
      {
      this.sqlinvoice = sqlinvoice;
      this.sqlpayee = sqlinvoice.sqlpayee;
      SearchPanelTypeId = 17591;
      SetWidth(367);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit searchtray = new TrlDesk_SearchUnit_Invoice_Other(context, sqlinvoice);
      return searchtray;
      }

    public override string GetSql()
      {
      string where = "";

      // <ignore> carries id 0, so an id of 0 means no category condition.
      if (ctlCategory.GetId() != 0)
        {
        string subwhere = ExtCore_SqlTable.StringFromRelation(context, "CL010991", " = ", ctlCategory.GetId());
        where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
        }

      // Index 0 is <ignore>. "Paid" (id 1) produces CL010981 = 0, and "Unpaid" (id 0) produces
      // CL010981 <> 0.
      if (ctlPaid.SelectedIndex != 0)
        {
        if (ctlPaid.GetId() == 1)
          {
          string subwhere = ExtCore_SqlTable.StringFromRelation(context, "CL010981", "=", 0);
          where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
          }
        else
          {
          string subwhere = ExtCore_SqlTable.StringFromRelation(context, "CL010981", "<>", 0);
          where = ExtCore_SqlTable.StringFromAnd(context, where, subwhere);
          }
        }

      where = GetSql_Common(where);
      if (where != "")
        sqlinvoice.UsedInSQLWhere = true;
      return where;
      }

    public override void Prepare()
      {
      TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategory = context.global.sqldatabasePrimary.sqlexpenditurecategory;
      TrlCore_SqlTable_ExpenditureType sqlexpendituretype = context.global.sqlexpendituretype;

      ExtDesk_Layout layout = Prepare_Prolog("Other", ExtDesk_Icon.invoice24);
      layout.OpenColumn();

      ctlCategory = layout.CreateComboBox("Category", 210, 0);
      // The dropdown opens 50 pixels wider than the box to give longer category names room.
      this.ctlCategory.DropDownWidth += 50;
      ctlCategory.Add("<ignore>", 0);
      ctlCategory.LoadSqlTable(sqlexpenditurecategory, sqlexpenditurecategory.ExpenditureCategoryDescription, sqlexpenditurecategory.ExpenditureCategoryId);
      ctlCategory.SelectedIndex = 0;

      ctlPaid = layout.CreateComboBox("Paid", 100, 0);
      // The ids are -1, 1 and 0, but GetSql tests the index for <ignore> and the id only to tell
      // the other two apart.
      ctlPaid.Add("<ignore>", -1);
      ctlPaid.Add("Paid", 1);
      ctlPaid.Add("Unpaid", 0);
      ctlPaid.SelectedIndex = 0;

      layout.CloseColumn();

      Prepare_Epilog();
      }
    }
  }
