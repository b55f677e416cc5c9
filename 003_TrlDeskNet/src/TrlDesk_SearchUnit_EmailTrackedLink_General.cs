using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Tracked link search panel: description, redirect address, host domain and date created.
	/// </summary>
	public class TrlDesk_SearchUnit_EmailTrackedLink_General : TrlDesk_SearchUnit
	{
		public ExtDesk_TextBox ctlDescription, ctlRedirectURL, ctlHostDomain;
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_CheckBox ctlClickedOnly;
		TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;

		public TrlDesk_SearchUnit_EmailTrackedLink_General(TrlCore_Context context, TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink) : base(context)
		{
			this.sqlemailtrackedlink = sqlemailtrackedlink;
			SearchPanelTypeId = (int)SearchUnitClass.EmailTrackedLink_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_EmailTrackedLink_General(context, sqlemailtrackedlink);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlDescription.GetSql(sqlemailtrackedlink.Description), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlRedirectURL.GetSql(sqlemailtrackedlink.RedirectURL), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlHostDomain.GetSql(sqlemailtrackedlink.HostDomain), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlemailtrackedlink.DateCreated), ref where, ref booland);
			if (ctlClickedOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlemailtrackedlink.ClickCount, ">", 0);

			where = GetSql_Common(where);
			if (where != "") sqlemailtrackedlink.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);
			layout.OpenColumn(83);
			ctlDescription = layout.CreateTextBox("Description", 200, 255);
			ctlRedirectURL = layout.CreateTextBox("Redirect URL", 200, 2000);
			ctlHostDomain = layout.CreateTextBox("Host Domain", 200, 255);
			ctlClickedOnly = layout.CreateCheckBox("Clicked links only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
