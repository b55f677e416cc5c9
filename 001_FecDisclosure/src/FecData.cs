/*
 * Holds one disclosure report row plus its form, schedule and result tables as in-memory SQL
 * tables. The child tables are grouped in three lists, and every bulk operation walks those lists.
 * Delete, load and write operations select or stamp rows by the report's DisclosureReportId, which
 * is used as the owner key of every child row. Database work only happens when
 * context.global.SaveFecFilesDuringReportGeneration is set; otherwise only the in-memory rows are
 * cleared or given counter-based identities. Two instances are paired table by table through list
 * position, which holds because CreateTables always adds the same tables in the same order.
 */
using ExtCore;
using System.Collections.Generic;
using System.Text;
using TrlCore;

namespace FecDisclosure
{
	public class FecData
	{
		/// <summary>
		/// Form tables in the fixed order set by CreateTables; LoadRowsForReport and VerifyTables
		/// match tables of two instances by their index in this list.
		/// </summary>
		public List<TrlCore_SqlTable> SqlFormTables { get; set; }
		public List<TrlCore_SqlTable> SqlScheduleTables { get; set; }
		/// <summary>
		/// Holds the error log and warnings tables; WriteTables writes these only after the form
		/// and schedule tables and after the warnings line count has been taken.
		/// </summary>
		public List<TrlCore_SqlTable> SqlResultTables { get; set; }

		/// <summary>
		/// The report row whose DisclosureReportId is the owner key for all child rows and whose
		/// line counts WriteTables fills.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get; set; }

		public TrlCore_SqlTable_FEC_Form1 SqlForm1 { get; set; }
		public TrlCore_SqlTable_FEC_Form1S SqlForm1S { get; set; }
		public TrlCore_SqlTable_FEC_Form2 SqlForm2 { get; set; }
		public TrlCore_SqlTable_FEC_Form24 SqlForm24 { get; set; }
		public TrlCore_SqlTable_FEC_Form2S SqlForm2S { get; set; }
		public TrlCore_SqlTable_FEC_Form3 SqlForm3 { get; set; }
		public TrlCore_SqlTable_FEC_Form3L SqlForm3L { get; set; }
		public TrlCore_SqlTable_FEC_Form3P SqlForm3P { get; set; }
		public TrlCore_SqlTable_FEC_Form3S SqlForm3S { get; set; }
		public TrlCore_SqlTable_FEC_Form3X SqlForm3X { get; set; }
		public TrlCore_SqlTable_FEC_Form6 SqlForm6 { get; set; }
		public TrlCore_SqlTable_FEC_Form65 SqlForm65 { get; set; }
		public TrlCore_SqlTable_FEC_Form99 SqlForm99 { get; set; }
		public TrlCore_SqlTable_FEC_FormHdr SqlFormHdr { get; set; }
		public TrlCore_SqlTable_FEC_FormText SqlFormText { get; set; }

		public TrlCore_SqlTable_FEC_ScheduleA SqlScheduleA { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleB SqlScheduleB { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleC SqlScheduleC { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleC1 SqlScheduleC1 { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleC2 SqlScheduleC2 { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleD SqlScheduleD { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleE SqlScheduleE { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleH1 SqlScheduleH1 { get; set; }
		public TrlCore_SqlTable_FEC_ScheduleH4 SqlScheduleH4 { get; set; }

		public TrlCore_SqlTable_FecErrorLog SqlFecErrorLog { get; set; }
		public TrlCore_SqlTable_FecMessage SqlFecMessage { get; set; }
		public TrlCore_SqlTable_VirtualError SqlWarnings { get; set; }

		/// <summary>
		/// The context is stored before Initialize runs, because CreateTables passes it to every
		/// table it constructs.
		/// </summary>
		public FecData(TrlCore_Context context)
		{
			this.context = context;
			Initialize();
		}

		public TrlCore_Context context { get; }

		/// <summary>
		/// Only the child tables in the three lists are cleared; the SqlDisc report row is kept.
		/// </summary>
		public void ClearRowsForReport()
		{ // free up RAM not currently required
			foreach (var table in SqlFormTables) table.SqlClear();
			foreach (var table in SqlScheduleTables) table.SqlClear();
			foreach (var table in SqlResultTables) table.SqlClear();
		}

		/// <summary>
		/// The order of the Add calls fixes each table's list index, which the index-paired loops
		/// in LoadRowsForReport and VerifyTables depend on.
		/// </summary>
		private void CreateTables()
		{
			var context = this.context;

			SqlDisc = new TrlCore_SqlTable_FEC_Disclosure_Report(context);

			SqlFormTables = new List<TrlCore_SqlTable>();
			SqlScheduleTables = new List<TrlCore_SqlTable>();
			SqlResultTables = new List<TrlCore_SqlTable>();

			SqlFormTables.Add(SqlForm1 = new TrlCore_SqlTable_FEC_Form1(context));
			SqlFormTables.Add(SqlForm1S = new TrlCore_SqlTable_FEC_Form1S(context));
			SqlFormTables.Add(SqlForm2 = new TrlCore_SqlTable_FEC_Form2(context));
			SqlFormTables.Add(SqlForm24 = new TrlCore_SqlTable_FEC_Form24(context));
			SqlFormTables.Add(SqlForm2S = new TrlCore_SqlTable_FEC_Form2S(context));
			SqlFormTables.Add(SqlForm3 = new TrlCore_SqlTable_FEC_Form3(context));
			SqlFormTables.Add(SqlForm3L = new TrlCore_SqlTable_FEC_Form3L(context));
			SqlFormTables.Add(SqlForm3S = new TrlCore_SqlTable_FEC_Form3S(context));
			SqlFormTables.Add(SqlForm3X = new TrlCore_SqlTable_FEC_Form3X(context));
			SqlFormTables.Add(SqlForm6 = new TrlCore_SqlTable_FEC_Form6(context));
			SqlFormTables.Add(SqlForm65 = new TrlCore_SqlTable_FEC_Form65(context));
			SqlFormTables.Add(SqlForm99 = new TrlCore_SqlTable_FEC_Form99(context));
			SqlFormTables.Add(SqlFormHdr = new TrlCore_SqlTable_FEC_FormHdr(context));
			SqlFormTables.Add(SqlFormText = new TrlCore_SqlTable_FEC_FormText(context));

			SqlScheduleTables.Add(SqlScheduleA = new TrlCore_SqlTable_FEC_ScheduleA(context));
			SqlScheduleTables.Add(SqlScheduleB = new TrlCore_SqlTable_FEC_ScheduleB(context));
			SqlScheduleTables.Add(SqlScheduleC = new TrlCore_SqlTable_FEC_ScheduleC(context));
			SqlScheduleTables.Add(SqlScheduleC1 = new TrlCore_SqlTable_FEC_ScheduleC1(context));
			SqlScheduleTables.Add(SqlScheduleC2 = new TrlCore_SqlTable_FEC_ScheduleC2(context));
			SqlScheduleTables.Add(SqlScheduleD = new TrlCore_SqlTable_FEC_ScheduleD(context));
			SqlScheduleTables.Add(SqlScheduleE = new TrlCore_SqlTable_FEC_ScheduleE(context));
			SqlScheduleTables.Add(SqlScheduleH1 = new TrlCore_SqlTable_FEC_ScheduleH1(context));
			SqlScheduleTables.Add(SqlScheduleH4 = new TrlCore_SqlTable_FEC_ScheduleH4(context));

			SqlResultTables.Add(SqlFecErrorLog = new TrlCore_SqlTable_FecErrorLog(context));
			SqlResultTables.Add(SqlWarnings = new TrlCore_SqlTable_VirtualError(context));
		}

		/// <summary>
		/// Tables must exist before PrepareTables can select their columns, so creation comes
		/// first.
		/// </summary>
		public void Initialize()
		{
			CreateTables();
			PrepareTables();
		}

		/// <summary>
		/// With saving on, deletes this report's persisted child rows in one audit transaction and
		/// then clears them in memory; with saving off, only the in-memory rows are cleared.
		/// </summary>
		public void DeleteRowsForReport(ExtCore_SqlConn sqlconn)
		{
			if (context.global.SaveFecFilesDuringReportGeneration)
				SqlDisc.BeginAuditTran(sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data, "Deleting disclosure report data ...");

			foreach (var table in SqlFormTables)
			{
				if (context.global.SaveFecFilesDuringReportGeneration)
				{
					// Limits the delete to rows whose owner key equals the current report id.
					table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
					table.SqlDelete(sqlconn);
				}
				table.SqlClear();
			}
			foreach (var table in SqlScheduleTables)
			{
				if (context.global.SaveFecFilesDuringReportGeneration)
				{
					table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
					table.SqlDelete(sqlconn);
				}
				table.SqlClear();
			}
			foreach (var table in SqlResultTables)
			{
				if (context.global.SaveFecFilesDuringReportGeneration)
				{
					table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
					table.SqlDelete(sqlconn);
				}
				table.SqlClear();
			}

			if (context.global.SaveFecFilesDuringReportGeneration)
				SqlDisc.CommitAuditTran(sqlconn);
		}

		/// <summary>
		/// Loads this report's rows into this instance and seeds the matching table in
		/// FecDataCreating, paired by list index, so both instances must have been built by
		/// CreateTables.
		/// </summary>
		public void LoadRowsForReport(ExtCore_SqlConn sqlconn, FecData FecDataCreating)
		{
			for (int i1 = 0; i1 < SqlFormTables.Count; i1++)
			{
				var table = SqlFormTables[i1];
				var tableCreating = FecDataCreating.SqlFormTables[i1];
				table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
				// Rows come back ordered by identity, so row 0 is the first row under that
				// ordering.
				table.SetOrder(table.descintegerIdentity);
				table.SqlLoad(sqlconn);
				if (table.dtable.Rows.Count != 0)
				{
					// GetData(0) moves row 0's values into the column objects so
					// descintegerIdentity.Data can be read.
					table.GetData(0);
					// The creating table's counter starts at this identity; for example, if the
					// first loaded identity is 500, the next dummy key WriteTable assigns there is
					// 500.
					tableCreating.NextDummyIdentityKey = table.descintegerIdentity.Data;
				}
				var debugName = table.DebugName;
				var n = table.dtable.Rows.Count;
			}
			for (var i1 = 0; i1 < SqlScheduleTables.Count; i1++)
			{
				var table = SqlScheduleTables[i1];
				var tableCreating = FecDataCreating.SqlScheduleTables[i1];
				table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
				table.SetOrder(table.descintegerIdentity);
				table.SqlLoad(sqlconn);
				if (table.dtable.Rows.Count != 0)
				{
					table.GetData(0);
					tableCreating.NextDummyIdentityKey = table.descintegerIdentity.Data;
				}
				var debugName = table.DebugName;
				var n = table.dtable.Rows.Count;
			}
			for (var i1 = 0; i1 < SqlResultTables.Count; i1++)
			{
				var table = SqlResultTables[i1];
				var tableCreating = FecDataCreating.SqlResultTables[i1];
				table.AltWhere(table.descintegerOwnerKey, "=", SqlDisc.DisclosureReportId.Data);
				table.SetOrder(table.descintegerIdentity);
				table.SqlLoad(sqlconn);
				if (table.dtable.Rows.Count != 0)
				{
					table.GetData(0);
					tableCreating.NextDummyIdentityKey = table.descintegerIdentity.Data;
				}
				var debugName = table.DebugName;
				var n = table.dtable.Rows.Count;
			}
		}

		/// <summary>
		/// SqlDisc only gets SelectAll, while the child tables also get SelectAdditionalColumns
		/// before their data tables are created.
		/// </summary>
		public void PrepareTables()
		{ // load all columns for our tables
			SqlDisc.SelectAll();
			SqlDisc.CreateDataTable();

			foreach (var table in SqlFormTables)
			{
				table.SelectAll();
				table.SelectAdditionalColumns();
				table.CreateDataTable();
			}
			foreach (var table in SqlScheduleTables)
			{
				table.SelectAll();
				table.SelectAdditionalColumns();
				table.CreateDataTable();
			}
			foreach (var table in SqlResultTables)
			{
				table.SelectAll();
				table.SelectAdditionalColumns();
				table.CreateDataTable();
			}
		}

		/// <summary>
		/// Compares each table with the table at the same index in savedFecData and appends every
		/// difference as a line to sbErrors.
		/// </summary>
		public void VerifyTables(FecData savedFecData, StringBuilder sbErrors)
		{
			for (int i = 0; i < SqlFormTables.Count; i++)
				VerifyTableContent(SqlFormTables[i], savedFecData.SqlFormTables[i], sbErrors);
			for (int i = 0; i < SqlScheduleTables.Count; i++)
				VerifyTableContent(SqlScheduleTables[i], savedFecData.SqlScheduleTables[i], sbErrors);
			for (int i = 0; i < SqlResultTables.Count; i++)
			{
				// The warnings table is of this type and is left out of the comparison.
				if (SqlResultTables[i] is TrlCore_SqlTable_VirtualError) continue; // Skip VirtualError tables

				var table = SqlResultTables[i];
				var tableSaved = savedFecData.SqlResultTables[i];
				VerifyTableContent(table, tableSaved, sbErrors);
			}
		}

		/// <summary>
		/// Compares two tables row by row and column by column, reporting row count, column list
		/// and value differences; both tables' current row position is moved by the GetData calls.
		/// </summary>
		public void VerifyTableContent(ExtCore_SqlTable sqltableCreating, ExtCore_SqlTable sqltableSaved, StringBuilder sbErrors)
		{
			// Compares the rows currently loaded into both tables by the caller's GetData(i)
			// calls.
			void VerifyRow()
			{
				// For schedule A rows, a last name mismatch is reported alone and ends the check
				// of that row, so no column differences are listed for it.
				if (sqltableCreating is TrlCore_SqlTable_FEC_ScheduleA)
				{
					var objCreating = (TrlCore_SqlTable_FEC_ScheduleA)sqltableCreating;
					var objSaved = (TrlCore_SqlTable_FEC_ScheduleA)sqltableSaved;
					if (objCreating.LastName.Text != objSaved.LastName.Text)
					{
						sbErrors.AppendLine(string.Format(
							"Last names in table {0} row {1} are not equal -- creating version = \"{2}\", saved version = \"{3}\"",
							sqltableCreating.DebugName, sqltableCreating.descintegerIdentity.Data,
							objCreating.LastName.Text, objSaved.LastName.Text));
						return;
					}
				}

				// Columns are paired by position, which relies on the FullSelectList counts having
				// been found equal before any row is compared.
				for (var j = 0; j < sqltableCreating.FullSelectList.Count; j++)
				{
					var colCreating = sqltableCreating.FullSelectList[j];
					var colSaved = sqltableSaved.FullSelectList[j];
					// Derived columns, the identity column and the column ids listed below are not
					// compared.
					if (!colCreating.IsDerived)
					{
						if (colCreating == sqltableCreating.descintegerIdentity) continue;
						switch (colCreating.ColumnId)
						{
							case 6762:
							case 10703:
							case 11112:
							case 18806:
							case 18807:
							case 18808:
							case 18809:
							case 18810:
							case 18813:
							case 18814:
							case 18846:
							case 18848:
							case 18852:
							case 18948:
							case 18965:
							case 18966:
							case 18967:
							case 18968:
							case 18969:
							case 19675:
								continue;
						}
						// A differing ColumnId is reported, but the values at that position are
						// still compared.
						if (colCreating.ColumnId != colSaved.ColumnId)
							sbErrors.AppendLine(string.Format("ColumnIds in table {0} are not equal -- creating version = {1}, saved version = {2}",
								sqltableCreating.DebugName, colCreating.ColumnId, colSaved.ColumnId));
						var creatingValue = colCreating.GetDataAsString();
						var savedValue = colSaved.GetDataAsString();
						if (creatingValue != savedValue)
							sbErrors.AppendLine(string.Format(
								"Values in table {0} row {1} for column {2} are not equal -- creating version = \"{3}\", saved version = \"{4}\"",
								sqltableCreating.DebugName, sqltableCreating.descintegerIdentity.Data, colCreating.DisplayName,
								creatingValue, savedValue));
					}
				}
			}
			int records1 = 0;
			int records2 = 0;
			// A null table or a table without a data table counts as having zero rows.
			if (sqltableCreating != null && sqltableCreating.dtable != null) records1 = sqltableCreating.dtable.Rows.Count;
			if (sqltableSaved != null && sqltableSaved.dtable != null) records2 = sqltableSaved.dtable.Rows.Count;

			// Two empty tables need no comparison.
			if (records1 == 0 && records2 == 0) return;
			// A row count difference is reported, but checking goes on so that each extra row is
			// also named below.
			if (records1 != records2)
				sbErrors.AppendLine(string.Format("Row counts for table {0} are not equal -- FecData version = {1}, FiledFecData version = {2}",
					sqltableCreating.DebugName, records1, records2));

			// Without equal column lists the positional column pairing in VerifyRow would not
			// hold, so the table is not compared further.
			if (sqltableCreating.FullSelectList.Count != sqltableSaved.FullSelectList.Count)
			{
				sbErrors.AppendLine(string.Format("FullSelectList counts for table {0} not equal -- FecData version = {1}, FiledFecData version = {2}",
					sqltableCreating.DebugName, sqltableCreating.FullSelectList.Count, sqltableSaved.FullSelectList.Count));
				return;
			}

			string databaseName = context.global.sqldatabasePrimary.DatabaseName.ToLower();
			// Runs to the larger row count; for example, with 3 creating rows and 5 saved rows,
			// rows 0 to 2 are compared and rows 3 and 4 are reported missing in the creating
			// version.
			for (var i = 0; i < ExtCore_Int32.GetMaximum(context, records1, records2); i++)
			{
				if (i >= records1)
				{
					sbErrors.AppendLine(string.Format("Row {0} missing in creating version of table {1}", i, sqltableCreating.DebugName));
					continue;
				}
				if (i >= records2)
				{
					sbErrors.AppendLine(string.Format("Row {0} missing in saved version of table {1}", i, sqltableSaved.DebugName));
					continue;
				}
				sqltableCreating.GetData(i);
				sqltableSaved.GetData(i);
				VerifyRow();
			}
		}

		/// <summary>
		/// Stamps every row with the report id as owner key and either inserts it or gives it a
		/// dummy identity; null or empty tables are skipped.
		/// </summary>
		public void WriteTable(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
		{
			if (sqltable == null) return;
			if (sqltable.dtable.Rows.Count == 0) return;
			// A report id of 0 would leave every written row without an owner, so writing stops
			// with an exception.
			if (SqlDisc.DisclosureReportId.Data == 0)
				throw new ExtCore_Exception("DisclosureReportId is not set");
			for (var i = 0; i < sqltable.dtable.Rows.Count; i++)
			{
				// GetData loads row i into the column objects that the following assignments
				// change.
				sqltable.GetData(i);
				sqltable.descintegerOwnerKey.Data = SqlDisc.DisclosureReportId.Data;

				if (context.global.SaveFecFilesDuringReportGeneration)
					sqltable.SqlInsert(sqlconn);
				else
					sqltable.descintegerIdentity.Data = sqltable.NextDummyIdentityKey++;

				// Stores the changed owner key and identity back into row i.
				sqltable.SetData();
			}
		}

		/// <summary>
		/// Writes form and schedule rows, records each table's row count on the report row, writes
		/// the result tables, timestamps the report, and with saving on updates the report row and
		/// commits, all inside one audit transaction.
		/// </summary>
		public void WriteTables(ExtCore_SqlConn sqlconn)
		{
			if (context.global.SaveFecFilesDuringReportGeneration) SqlDisc.BeginAuditTran(sqlconn, SqlDisc.TableId, SqlDisc.DisclosureReportId.Data,
				string.Format("Save Fec Report : {0}", SqlDisc.DisclosureReportId.Data));

			foreach (var table in SqlFormTables) WriteTable(sqlconn, table);
			foreach (var table in SqlScheduleTables) WriteTable(sqlconn, table);

			// Line counts are taken from the in-memory row counts, so they are set even when
			// nothing is saved to the database.
			SqlDisc.LineCount_Form1.AssignIfDifferent(SqlForm1.dtable.Rows.Count);
			SqlDisc.LineCount_Form1S.AssignIfDifferent(SqlForm1S.dtable.Rows.Count);
			SqlDisc.LineCount_Form2.AssignIfDifferent(SqlForm2.dtable.Rows.Count);
			SqlDisc.LineCount_Form24.AssignIfDifferent(SqlForm24.dtable.Rows.Count);
			SqlDisc.LineCount_Form2S.AssignIfDifferent(SqlForm2S.dtable.Rows.Count);
			SqlDisc.LineCount_Form3.AssignIfDifferent(SqlForm3.dtable.Rows.Count);
			SqlDisc.LineCount_Form3L.AssignIfDifferent(SqlForm3L.dtable.Rows.Count);
			SqlDisc.LineCount_Form3S.AssignIfDifferent(SqlForm3S.dtable.Rows.Count);
			SqlDisc.LineCount_Form3X.AssignIfDifferent(SqlForm3X.dtable.Rows.Count);
			SqlDisc.LineCount_Form6.AssignIfDifferent(SqlForm6.dtable.Rows.Count);
			SqlDisc.LineCount_Form65.AssignIfDifferent(SqlForm65.dtable.Rows.Count);
			SqlDisc.LineCount_Form99.AssignIfDifferent(SqlForm99.dtable.Rows.Count);
			SqlDisc.LineCount_FormText.AssignIfDifferent(SqlFormText.dtable.Rows.Count);

			SqlDisc.LineCount_ScheduleA.AssignIfDifferent(SqlScheduleA.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleB.AssignIfDifferent(SqlScheduleB.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleC.AssignIfDifferent(SqlScheduleC.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleC1.AssignIfDifferent(SqlScheduleC1.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleC2.AssignIfDifferent(SqlScheduleC2.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleD.AssignIfDifferent(SqlScheduleD.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleE.AssignIfDifferent(SqlScheduleE.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleH1.AssignIfDifferent(SqlScheduleH1.dtable.Rows.Count);
			SqlDisc.LineCount_ScheduleH4.AssignIfDifferent(SqlScheduleH4.dtable.Rows.Count);

			// The warnings count is taken before the result tables are written.
			SqlDisc.LineCount_Warnings.AssignIfDifferent(SqlWarnings.dtable.Rows.Count);
			foreach (var table in SqlResultTables) WriteTable(sqlconn, table);

			// The generation time is set in every case, but it is only saved to the database by
			// the update below when saving is on.
			SqlDisc.ReportGenerationTime.Data = System.DateTime.Now;
			
			if (context.global.SaveFecFilesDuringReportGeneration)
			{
				SqlDisc.SqlUpdate(sqlconn, SqlDisc.DisclosureReportId.Data);
				SqlDisc.CommitAuditTran(sqlconn);
			}
		}
	}
}
