/*
 * Merge strategy that pairs contacts sharing a cell phone number. Rows with a blank cell number,
 * or a blank or zero-filled segment of it, are skipped. Candidates come from
 * LoadPotentialDuplicates_PhoneCell, and the first one with matching last, first and middle names
 * and no conflicting voter number is taken. Both Select overloads list the same eight columns.
 */
using ExtCore;
using System.Data;

namespace TrlCore
{
	public class TrlCore_VoterMergeTable_CellPhone : TrlCore_VoterMergeTable
	{
		#region constructor
		public TrlCore_VoterMergeTable_CellPhone(TrlCore_Context context)
			: base(context)
		{
			StrMergeType = "Merge by cell phone number";	// descriptive name of this merge table implementation
		}
		#endregion

		#region context  the most derived (this = object of most derived type)
		/// <summary>
		/// Hides the base field with a read-only property that returns the same object.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return base.context;	// the most derived
			}
		}
		#endregion

		#region GetWarning
		public override string GetWarning()
		{
			return context.global.VoterTitlePlural
					+ " with the same cell phone number will be merged. "
					+ "Do you wish to proceed?";
		}
		#endregion

		#region IfMissingData
		public override bool IfMissingData()
		{
			if (sqlvoter.PhoneCell.Text == "")
			{
				return true;
			}
			// Takes three characters starting at position 4 of the stored text; all spaces or all
			// zeros count as missing.
			if (ExtCore_String.Substring(context,sqlvoter.PhoneCell.Text, 4, 3) == "   "
					|| ExtCore_String.Substring(context,sqlvoter.PhoneCell.Text, 4, 3) == "000")
			{ return true;
			}
			return false;
		}
		#endregion

		#region ReadDuplicate
		public override int
		ReadDuplicate(ExtCore_SqlConn sqlconn)
		{
			// read records
			sqlvoterDupl.LoadPotentialDuplicates_PhoneCell(sqlconn, sqlvoter);
			// read records, compare
			for (int ii = 0; ii < sqlvoterDupl.dtable.Rows.Count; ii++)
			{
				sqlvoterDupl.GetData(ii);
				// Voter numbers reject a candidate only when both are present and differ; a blank
				// on either side lets the names decide.
				if (sqlvoter.VoterNumber.Text != "" && sqlvoterDupl.VoterNumber.Text != "")
				{ // different voter numbers, move on
					if (sqlvoter.VoterNumber.Text != sqlvoterDupl.VoterNumber.Text)
					{
						continue;
					}
				}
				if (sqlvoter.CompareLastNames(sqlvoterDupl) == 0)
				{
					if (sqlvoter.CompareFirstNames(sqlvoterDupl) == 0)
					{
						if (sqlvoter.CompareMiddleNames(sqlvoterDupl) == 0)
						{
							// Returns with sqlvoterDupl on this row, which Merge reads as the
							// duplicate.
							return 0;
						}
					}
				}
			}
			// No candidate matched; Merge flags a possible duplicate if more than one was loaded.
			return 1;
		}
		#endregion

		#region ReadFuzzyDuplicate
		public override int
		ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn)
		{
			// Always reports no fuzzy match.
			return 1;
		}
		#endregion

		#region Select
		/// <summary>
		/// CompleteSelect later copies these columns onto sqlvoter, and re-adds ContactId and
		/// UserId only if they are missing.
		/// </summary>
		public override void Select()
		{
			sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.PhoneCell);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
			sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
		}
		#endregion
		#region Select sqvoter
		public override void Select(TrlCore_SqlTable_Voter sqlvoter)
		{
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.UserId);
			sqlvoter.SelectColumn(sqlvoter.PhoneCell);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.MiddleName);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.NickName);
			sqlvoter.SelectColumn(sqlvoter.VoterNumber);
		}
		#endregion
	}
}
