/*
 * Builds the General search panel for custom column labels. It offers two text filters (default
 * label and custom label) and a checked list of the table types a label applies to. Prepare loads
 * that list from a freshly queried label-apply-to-type table. GetSql combines the three conditions
 * and passes them through the shared base filter.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_CustomColumnLabels_General : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlApplyTo;
		public ExtDesk_TextBox ctlCustomLabel;
		public ExtDesk_TextBox ctlDefaultLabel;

		public TrlCore.TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel;

		public TrlDesk_SearchUnit_CustomColumnLabels_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel) : base(context)
		{
			this.sqlcustomcolumnlabel = sqlcustomcolumnlabel;
			SearchPanelTypeId = 17568;
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_CustomColumnLabels_General(context, sqlcustomcolumnlabel);
			return search;
		}

		/// <summary>
		/// The text-box conditions build up in sqlview. The variable where is only a temporary
		/// holding the checked-list condition on the ApplyToTableId column before it too is merged
		/// into sqlview.
		/// </summary>
		public override string GetSql()
		{
			string where = "";
			string sqlview = "";
			bool @continue = false;

			ExtDesk_SqlTable.SetWhere(context, sqlcustomcolumnlabel.DefaultLabel, ctlDefaultLabel, ref sqlview, ref @continue);
			ExtDesk_SqlTable.SetWhere(context, sqlcustomcolumnlabel.CustomLabel, ctlCustomLabel, ref sqlview, ref @continue);

			where = ctlApplyTo.GetSql(sqlcustomcolumnlabel.ApplyToTableId.SqlColName);
			ExtCore_SqlTable.SetWhere(context, where, ref sqlview, ref @continue);

			sqlview = base.GetSql_Common(sqlview);

			// Flags the label table as used in the WHERE clause only when some condition exists.
			if (sqlview != "") sqlcustomcolumnlabel.UsedInSQLWhere = true;

			return sqlview;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout;

			ExtCore_SqlTable sqlapplytotype;
			// A new table object is created on each Prepare call. It is used only to feed the
			// checked list.
			sqlapplytotype = new TrlCore_SqlTable_LabelApplyToType(context);

			layout = Prepare_Prolog("General", ExtDesk_Icon.grid_24);

			layout.OpenColumn();
			ctlDefaultLabel = layout.CreateTextBox("Default Label", 100, 100, true);
			ctlCustomLabel = layout.CreateTextBox("Custom Label", 100, 100, true);


			layout.CloseColumn();

			layout.OpenColumn();
			ctlApplyTo = layout.CreateCheckedListPanel(200);


			layout.CloseColumn();

			// Selects the description and id columns, ordered by description. The list therefore
			// shows descriptions alphabetically and uses the ids as its values.
			sqlapplytotype.SelectColumn(((TrlCore_SqlTable_LabelApplyToType)sqlapplytotype).ApplyToTypeDesc);
			sqlapplytotype.SelectColumn(((TrlCore_SqlTable_LabelApplyToType)sqlapplytotype).ApplyToTypeId);
			sqlapplytotype.SetOrder(((TrlCore_SqlTable_LabelApplyToType)sqlapplytotype).ApplyToTypeDesc);

			sqlapplytotype.SqlLoad();

			ctlApplyTo.LoadSqlTable(sqlapplytotype, ((TrlCore_SqlTable_LabelApplyToType)sqlapplytotype).ApplyToTypeDesc, ((TrlCore_SqlTable_LabelApplyToType)sqlapplytotype).ApplyToTypeId);
			ctlApplyTo.ShowAll();

			Prepare_Epilog();
		}

		/// <summary>
		/// Forwards the post-prepare step to the checked list, which was created during Prepare.
		/// </summary>
		public override void Prepare_After()
		{
			ctlApplyTo.PrepareAfter();
		}
	}
}
