/*
 * Age-by-gender summary grid for voters: fixed age bands as rows, with male, female, unknown and
 * total counts as columns. Prepare builds the columns and, through Prepare_AgeGroup, one grid row
 * plus one counter per band, with two special rows for unknown age and the grand total. Refresh
 * zeroes the counters, ensures birth date and sex are loaded, tallies each voter in the view
 * through Refresh_Detail, and writes the counters into their rows with SetRowData. Prepare must
 * run before Clear or Refresh, because both use the unknown and total counters it creates.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;
using System.Diagnostics.Eventing.Reader;
using System.Data.SqlClient;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_AgeGender : TrlDesk_DataGridUnit
	{
		/// <summary>
		/// Holds only the real age-band counters. The Unknown and Total counters live in the two
		/// fields below, so loops over this list skip them.
		/// </summary>
		public ExtCore_ArrayList CounterList { get; set; }
		public TrlDesk_Counter_AgeGender CounteragegenderTotal;
		public TrlDesk_Counter_AgeGender CounteragegenderUnknown;

		public TrlDesk_DataGridUnit_AgeGender(TrlCore_Context context) : base(context)
		{
			CounterList = new ExtCore_ArrayList(context);
			AllowExport = context.global.AllowExport;
			PrepareBase();
		}
		public void Clear()
		{
			TrlDesk_Counter_AgeGender counteragegender;
			for (Int32 Index = 0; Index < CounterList.Count; Index++)
			{
				counteragegender = (TrlDesk_Counter_AgeGender)CounterList[Index];
				counteragegender.CountMale = 0;
				counteragegender.CountFemale = 0;
				counteragegender.CountUnknown = 0;
				counteragegender.CountTotal = 0;
			}
			CounteragegenderUnknown.CountMale = 0;
			CounteragegenderUnknown.CountFemale = 0;
			CounteragegenderUnknown.CountUnknown = 0;
			CounteragegenderUnknown.CountTotal = 0;

			CounteragegenderTotal.CountMale = 0;
			CounteragegenderTotal.CountFemale = 0;
			CounteragegenderTotal.CountUnknown = 0;
			CounteragegenderTotal.CountTotal = 0;
		}
		public void Prepare()
		{
			CaptionText = context.global.VoterTitlePlural + " - Age by Gender";
			CreateTextBoxColumn(0, "AgeCategory", "Age", 60);
			CreateTextBoxColumn_Format(0, "Male", "Male", 80, "N0");
			CreateTextBoxColumn_Format(0, "Female", "Female", 80, "N0");
			CreateTextBoxColumn_Format(0, "Unknown", "Unknown", 80, "N0");
			CreateTextBoxColumn_Format(0, "Total", "Total", 80, "N0");
			// Bands run contiguously from 0 to 121, so every age from 0 to 120 falls in exactly
			// one band. The -2 and -1 calls then add the Unknown and Total rows, in that order.
			Prepare_AgeGroup(00, 17);
			Prepare_AgeGroup(18, 24);
			Prepare_AgeGroup(25, 34);
			Prepare_AgeGroup(35, 44);
			Prepare_AgeGroup(45, 54);
			Prepare_AgeGroup(55, 64);
			Prepare_AgeGroup(65, 74);
			Prepare_AgeGroup(75, 84);
			Prepare_AgeGroup(85, 121);
			Prepare_AgeGroup(-2, -2);
			Prepare_AgeGroup(-1, 121);
			ReadOnly = true;
		}
		public void Prepare_AgeGroup(Int32 intAgeBase, Int32 intAgeLimit)
		{
			TrlDesk_Counter_AgeGender genderAgeCounter;
			String StrAgeBase;
			// (0,17) gives "0-17"; (85,121) gives "85-*" because the limit exceeds 120; (-2,-2)
			// gives "Unknown"; and (-1,121) gives "Total".
			if (intAgeBase == -2)
				StrAgeBase = "Unknown";
			else if (intAgeBase == -1)
				StrAgeBase = "Total";
			else
			{
				if (intAgeBase < 0)
					StrAgeBase = "*";
				else
					StrAgeBase = intAgeBase.ToString();
				StrAgeBase += "-";
				if (intAgeLimit > 120)
					StrAgeBase += "*";
				else
					StrAgeBase += intAgeLimit.ToString();
			}
			// The label sits in cell 0, with four count cells at 1 to 4 that SetRowData overwrites
			// later. The counter keeps a reference to this row for that purpose.
			ExtDesk_DataGridViewRow row = new ExtDesk_DataGridViewRow(context);
			row.AddTextBoxCell(StrAgeBase);
			row.AddTextBoxCell(0);
			row.AddTextBoxCell(0);
			row.AddTextBoxCell(0);
			row.AddTextBoxCell(0);
			datagridview.Rows.Add(row);

			genderAgeCounter = new TrlDesk_Counter_AgeGender(context);
			genderAgeCounter.AgeBase = intAgeBase;
			genderAgeCounter.AgeLimit = intAgeLimit;
			genderAgeCounter.Datagridviewrow = row;

			// Base values -1 and -2 route the counter to the Total and Unknown fields rather than
			// CounterList.
			if (intAgeBase == -1)
				CounteragegenderTotal = genderAgeCounter;
			else if (intAgeBase == -2)
				CounteragegenderUnknown = genderAgeCounter;
			else
				CounterList.Add(genderAgeCounter);
		}
		public void Refresh(TrlCore_SqlTable_Voter sqlvoter)
		{
			Clear();
			// An empty voter table leaves every counter at zero and skips both loading and row
			// updates.
			if (sqlvoter.dtable.Rows.Count == 0)
				return;

			// Makes sure BirthDate and Sex are loaded. If that step is cancelled, the method stops
			// with the counters cleared.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.BirthDate);
			sqlvoter.EnsureSelected(sqlvoter.Sex);
			sqlvoter.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled)
				return;

			// Iterates the data view rather than the raw table, so only rows the view exposes are
			// counted.
			for (int Index = 0; Index < sqlvoter.dataview.Count; Index++)
			{
				sqlvoter.GetDataThruView(Index);
				Refresh_Detail(sqlvoter);
			}
			TrlDesk_Counter_AgeGender genderAgeCounter;
			for (int Index = 0; Index < CounterList.Count; Index++)
			{
				genderAgeCounter = (TrlDesk_Counter_AgeGender)CounterList[Index];
				SetRowData(genderAgeCounter);

				CounteragegenderTotal.CountMale += genderAgeCounter.CountMale;
				CounteragegenderTotal.CountFemale += genderAgeCounter.CountFemale;
				CounteragegenderTotal.CountUnknown += genderAgeCounter.CountUnknown;
				CounteragegenderTotal.CountTotal += genderAgeCounter.CountTotal;
			}
			// Total is the sum of all band counters plus the Unknown row. For example, bands
			// holding 3 voters and an Unknown row holding 1 give a Total of 4.
			CounteragegenderTotal.CountMale += CounteragegenderUnknown.CountMale;
			CounteragegenderTotal.CountFemale += CounteragegenderUnknown.CountFemale;
			CounteragegenderTotal.CountUnknown += CounteragegenderUnknown.CountUnknown;
			CounteragegenderTotal.CountTotal += CounteragegenderUnknown.CountTotal;
			SetRowData(CounteragegenderUnknown);
			SetRowData(CounteragegenderTotal);
		}
		public void Refresh_Detail(TrlCore_SqlTable_Voter sqlvoter)
		{
			TrlDesk_Counter_AgeGender genderAgeCounter;
			Int32 IntAge = 0;
			bool Unknown = false;
			// Age counts as unknown when the birth date is null or when GetAge returns a value
			// outside 0 to 120; an age of 130, for example, goes to the Unknown row.
			if (sqlvoter.BirthDate.NullValue_Actual)
				Unknown = true;
			else
			{
				IntAge = sqlvoter.GetAge();
				if (IntAge < 0 || IntAge > 120)
					Unknown = true;
			}
			if (Unknown)
			{
				// The comparison is exact, so any sex text other than "M" or "F", including
				// lowercase or empty text, counts as unknown gender.
				if (sqlvoter.Sex.Text == "M")
					CounteragegenderUnknown.CountMale += 1;
				else if (sqlvoter.Sex.Text == "F")
					CounteragegenderUnknown.CountFemale += 1;
				else
					CounteragegenderUnknown.CountUnknown += 1;
				CounteragegenderUnknown.CountTotal += 1;
			}
			else
			{
				// Every band is tested, but because bands don't overlap, a 30-year-old woman
				// raises only the 25-34 Female and Total counts. The grand Total counter is never
				// touched here.
				for (Int32 Index = 0; Index < CounterList.Count; Index++)
				{
					genderAgeCounter = (TrlDesk_Counter_AgeGender)CounterList[Index];
					if (IntAge >= genderAgeCounter.AgeBase && IntAge <= genderAgeCounter.AgeLimit)
					{
						if (sqlvoter.Sex.Text == "M")
							genderAgeCounter.CountMale += 1;
						else if (sqlvoter.Sex.Text == "F")
							genderAgeCounter.CountFemale += 1;
						else
							genderAgeCounter.CountUnknown += 1;
						genderAgeCounter.CountTotal += 1;
					}
				}
			}
		}
		/// <summary>
		/// Cell indexes 1 to 4 match the Male, Female, Unknown and Total columns created in
		/// Prepare.
		/// </summary>
		public void SetRowData(TrlDesk_Counter_AgeGender counteragegender)
		{
			ExtDesk_DataGridViewRow row = counteragegender.Datagridviewrow;
			row.SetCellValue(1, counteragegender.CountMale);
			row.SetCellValue(2, counteragegender.CountFemale);
			row.SetCellValue(3, counteragegender.CountUnknown);
			row.SetCellValue(4, counteragegender.CountTotal);
		}
	}
}
