/*
 * Grid of change-log rows, one per update detail, showing its old and new value together with the
 * session, transaction, time, user and operation it belongs to. PrepareTable builds the query by
 * chaining joins from detail through header, transaction and session to user, selects the fields
 * and hands the table to the base class. PrepareColumns binds grid columns to those same column
 * objects, so PrepareTable must run first. Session and transaction ids become links that open
 * their cards only for users holding all three read permissions.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;
using System.Diagnostics.Eventing.Reader;
using System.Data.SqlClient;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_Activity : TrlDesk_DataGridUnit
	{
		public ExtCore_SqlTable_UserSession sqlsession;
		public ExtCore_SqlTable_UpdateDetail sqlupdatedetail;
		public ExtCore_SqlTable_UpdateHeader sqlupdateheader;
		public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;
		public ExtCore_SqlTable_User sqluser;

		public TrlDesk_DataGridUnit_Activity(TrlCore_Context context) : base(context)
        {
			AllowExport = context.global.AllowExport;
		}
		public void ActionOpenExisting_Session(Int64 longId)
		{
			// The 64-bit link value is cast to Int32 for RecordID, and the card opens as an MDI
			// form owned by panelformOwner.
			ExtDesk_Panel_Card newcard = new ExtDesk_Card_Session(context, panelformOwner);
			newcard.RecordID = (Int32)longId;
			newcard.LaunchAsMDIForm();
		}
		public void ActionOpenExisting_Transaction(Int64 longId)
		{
			ExtDesk_Panel_Card newcard = new ExtDesk_Card_UpdateTransaction(context, panelformOwner);
			newcard.RecordID = (Int32)longId;
			newcard.LaunchAsMDIForm();
		}
		public void ActionOpenExisting_Voter(int intId)
		{

		}
		public override void PrepareAfter()
		{
			base.PrepareAfter();
			PositionLastRow();
		}
		public override void PrepareColumns()
		{
			CreateTextBoxColumn(sqlupdatedetail.UpdateDetailKey, "ID", 50);
			// Links require contribution, financial and security read rights together. Lacking any
			// one of them shows the same ids as plain text.
			if (context.global.AllowRead_Contribution && context.global.AllowRead_Financial && context.global.AllowRead_Security)
			{
				CreateLinkColumn(sqlsession.SessionKey, "Sess", 50, ActionOpenExisting_Session);
				CreateLinkColumn(sqlupdatetransaction.UpdateTransactionKey, "Trans", 50, ActionOpenExisting_Transaction);
			}
			else
			{
				CreateTextBoxColumn(sqlsession.SessionKey, "Sess", 50);
				CreateTextBoxColumn(sqlupdatetransaction.UpdateTransactionKey, "Trans", 50);
			}
			CreateTextBoxColumn_DateTime(sqlupdatetransaction.UpdateTime, "Date/Time");
			// UserId is created with width 0, while LogonUserId gets the 80-pixel column under the
			// same "User ID" header.
			CreateTextBoxColumn(sqluser.UserId, "User ID", 0);
			CreateTextBoxColumn(sqluser.LogonUserId, "User ID", 80);
			CreateTextBoxColumn(sqlupdateheader.Operation, "Operation", 60);
			RegisterTranslateIntegerHandler(sqlupdateheader.TranslateOperation);
			CreateTextBoxColumn(sqlupdatedetail.OldValue, "Old Value", 150);
			CreateTextBoxColumn(sqlupdatedetail.NewValue, "New Value", 150);

			// Sorting is turned off, so rows stay in query order; PrepareAfter then moves to the
			// last row.
			SetSortMode(DataGridViewColumnSortMode.NotSortable);
		}
		public override void PrepareTable()
		{
			sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail(context);
			sqlupdateheader = sqlupdatedetail.Join_UpdateHeader();
			sqlupdatetransaction = sqlupdateheader.Join_UpdateTransaction();
			sqlsession = sqlupdatetransaction.Join_Session();
			// JoinOuter_User is the only outer join in the chain, so a session with no matching
			// user still yields rows.
			sqluser = sqlsession.JoinOuter_User();
			sqlupdatedetail.SelectColumn(sqlupdatedetail.UpdateDetailKey);
			sqlupdatedetail.SelectColumn(sqlsession.SessionKey);
			sqlupdatedetail.SelectColumn(sqlupdatetransaction.UpdateTransactionKey);
			sqlupdatedetail.SelectColumn(sqlupdatetransaction.UpdateTime);
			sqlupdatedetail.SelectColumn(sqluser.UserId);
			sqlupdatedetail.SelectColumn(sqluser.LogonUserId);
			sqlupdatedetail.SelectColumn(sqluser.UserName);
			sqlupdatedetail.SelectColumn(sqlupdateheader.Operation);
			sqlupdatedetail.SelectColumn(sqlupdatedetail.OldValue);
			sqlupdatedetail.SelectColumn(sqlupdatedetail.NewValue);
			sqlupdatedetail.CreateDataTable();
			// sqltable is assigned last, after the joins, selections, data table and owner are all
			// in place.
			sqlupdatedetail.SetOwner(panelformOwner);

			sqltable = sqlupdatedetail;
		}
	}
}
