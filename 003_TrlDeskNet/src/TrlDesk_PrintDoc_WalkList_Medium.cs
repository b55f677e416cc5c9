/*
 * Builds a printed walking list from the voters shown in a voter list screen, grouping them by
 * street and by shared address. Launch takes the list control that raised the event and copies its
 * table alias and filter into a fresh query through LoadList. It then calls Run and shows the
 * document in a print preview dialog. LoadList loads the rows sorted by street name and number and
 * tags each with parity, number and block. Run walks the same rows twice, first printing
 * odd-numbered addresses and then even ones, with a new page for each street.
 */
using ExtDeskNet;
using ExtCore;
using TrlCore;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_WalkList_Medium : TrlDesk_PrintDocument
	{


		/// <summary>
		/// Source list's query; only its TableNameAs and strWhere are read, and Launch replaces it
		/// with the parent list's own table.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Voter sqlvoterOriginal;
		/// <summary>
		/// Query that is actually printed; LoadList replaces the instance configured in the
		/// constructor.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Voter sqlVoterPrint;
		/// <summary>
		/// Hides the base member so callers get the context typed as TrlCore_Context.
		/// </summary>
		public new TrlCore.TrlCore_Context context { get { return base.context; } }
	
	
		public TrlDesk_PrintDoc_WalkList_Medium(TrlCore_Context context) : base(context)
		{
		
			sqlvoterOriginal = new TrlCore.TrlCore_SqlTable_Voter(context);
			sqlVoterPrint = new TrlCore.TrlCore_SqlTable_Voter(context);
		
			ReportId = 53235;
			ReportPreferenceVersion = 1;
			ProcessPreferences();
		
			// When the document is opened through Launch, this column setup is superseded because
			// LoadList builds a new sqlVoterPrint.
			sqlVoterPrint.JoinOuter_HomeAddress();
			sqlVoterPrint.SelectAll();
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);
		
		}
	
	
		public static new void Launch(object sender, EventArgs eventargs)
		{
			TrlCore.TrlCore_Context context;
			TrlDesk_PrintDoc_WalkList_Medium context_control;
		
			// The sender must be a TrlDesk_List_Voter, since it is cast to that type below to
			// reach its form and query.
			context = ((TrlCore_Context) sender.GetContext());
			context_control = new TrlDesk_PrintDoc_WalkList_Medium(context);
			context_control.IsReport = true;
			context_control.isStaticHeader = true;
		
		
			TrlDesk_List_Voter parent_control;
			parent_control = (TrlDesk_List_Voter) sender;
		
			context_control.frmParent = parent_control.formContainer;
			context_control.sqlvoterOriginal = parent_control.sqlvoter;
		
			context_control.LoadList();
			// Run as shown always returns false, so the preview dialog is always opened.
			if ( ! context_control.Run())
			{
				ExtDesk_Card_PrintPreview print_form = new ExtDesk_Card_PrintPreview(context, context_control.frmParent, "");
				print_form.ctlPrintPreview.Document = context_control;
				context_control.frmParent.CallDialogDepending(print_form);
			}
		}
	
		public void LoadList()
		{
			sqlVoterPrint = new TrlCore.TrlCore_SqlTable_Voter(context);
			sqlVoterPrint.TableNameAs = sqlvoterOriginal.TableNameAs;
			sqlVoterPrint.JoinOuter_HomeAddress();
			sqlVoterPrint.SelectAll();
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.AddressId);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetName);
			sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.StreetNumber);
		
		
			int Value;
			int streetnumber = 0;
		
			// Sorting by street name and then street number keeps each street's rows, and normally
			// each address's rows, next to each other; Run relies on that order for page breaks
			// and household grouping.
			sqlVoterPrint.strOrder = sqlVoterPrint.sqladdressHome.StreetName.SqlColName + "," + sqlVoterPrint.sqladdressHome.StreetNumber.SqlColName;
			sqlVoterPrint.strWhere = sqlvoterOriginal.strWhere;
		
			sqlVoterPrint.ShowProgressBarDuringLoad = true;
			sqlVoterPrint.SqlLoad();
			// Four working columns are added after loading, so they exist only in the in-memory
			// table and are filled per row below.
			sqlVoterPrint.dtable.CreateColumn("Number", typeof(int));
			sqlVoterPrint.dtable.CreateColumn("Odd", typeof(bool));
			sqlVoterPrint.dtable.CreateColumn("Block", typeof(int));
			sqlVoterPrint.dtable.CreateColumn("Printed", typeof(bool));
		
			for (int i=0; i < sqlVoterPrint.dtable.Rows.Count; i++)
			{
				sqlVoterPrint.GetData(i);
			
				// Only status 1 marks a row odd; status 2 and any other code store false, so rows
				// without a usable parity go to the even pass.
				Value = sqlVoterPrint.GetStreetNumberEvenOddStatus(out streetnumber);
				switch (Value)
				{
					case 1:
					
						sqlVoterPrint.drow["Odd"] = true;
					
						break;
						
					case 2:
					
						sqlVoterPrint.drow["Odd"] = false;
						
						break;
						
					default:
						
						sqlVoterPrint.drow["Odd"] = false;
						
						break;
				}
			
				sqlVoterPrint.drow["Number"] = streetnumber;
				// Integer division gives the hundred block, e.g. number 1234 gives block 12 and
				// number 98 gives block 0.
				sqlVoterPrint.drow["Block"] = streetnumber/100;
			}
		}
	
		public int MeasureString(string strText)
		{
		
			// Needs frmParent to be set, which Launch does before anything else runs.
			Graphics g = frmParent.CreateGraphics();
		
			SizeF stringSize = g.MeasureString(strText, PrintFont);
		
			// Convert.ToInt32 rounds to the nearest integer with ties to even, e.g. 12.5 becomes
			// 12 and 13.5 becomes 14.
			int Width = Convert.ToInt32(stringSize.Width);
		
			return Width;
		}
	
		public bool Run()
		{
			bool OddStreets = true;
			bool BlankLine = true;
		
		
			TrlDesk_PrintObj_WalkingList print_section;
		
			string StrAddress ="";
		
			int year;
			System.DateTime time;
			time = System.DateTime.Now;
			year = time.Year;
		
			string TargetStreetName ="";
		
		
		
		
			// The static header and the odd header are added once before the loop, so the first
			// page opens with them.
			print_section = new TrlDesk_PrintObj_WalkingList(context);
			print_section.bodystyle = "staticheader";
			AddPrintObjects(print_section);
		
			print_section = new TrlDesk_PrintObj_WalkingList(context);
			print_section.bodystyle = "headerodd";
			AddPrintObjects(print_section);
		
		
			ExtDesk_Compact_Progress progress;
		
			progress = new ExtDesk_Compact_Progress(context, frmParent, sqlVoterPrint.dtable.Rows.Count);
			progress.Launch();
		
			string strMessage;
			TrlCore.TrlCore_Cache_Voter_List_Print mainvoter;


			// p is the row cursor for both passes; OddStreets picks the pass, and p goes back to 0
			// when the even pass starts.
			int p = 0;
			while (p < sqlVoterPrint.dtable.Rows.Count)
			{
				strMessage = "";
				if (OddStreets)
				{
					strMessage = "Odd Streets,";
				}
				else
				{
					strMessage = "Even Streets,";
				}
			
				progress.SetText(strMessage + " " + p.ToString() + " of " + sqlVoterPrint.dtable.Rows.Count.ToString() + " records processed.");
			
				sqlVoterPrint.GetData(p);
			
				if (sqlVoterPrint.RowIncluded == false)
				{
					continue;
				}
				
				if ((sqlVoterPrint.drow["Odd"] is bool) == false)
				{
					p++;
					continue;
				}
				
			
				
				// Rows of the other parity are skipped. Reaching the end of the table during the
				// odd pass starts the even pass with a page break and an even header. The street
				// and address trackers are cleared, so the first even street gets no extra break.
				if (((bool) sqlVoterPrint.drow["Odd"]) != (OddStreets))
				{
				
					p++;
					if (p > sqlVoterPrint.dtable.Rows.Count)
					{
						OddStreets = false;
						p = 0;
						print_section = new TrlDesk_PrintObj_WalkingList(context);
						print_section.bodystyle = "pagebreak";
						AddPrintObjects(print_section);
					
						print_section = new TrlDesk_PrintObj_WalkingList(context);
						print_section.bodystyle = "headereven";
						AddPrintObjects(print_section);
						TargetStreetName = "";
						StrAddress = "";
						continue;
					}
				
					if (p == sqlVoterPrint.dtable.Rows.Count)
					{
						if (OddStreets)
						{
							OddStreets = false;
							p = 0;
							print_section = new TrlDesk_PrintObj_WalkingList(context);
							print_section.bodystyle = "pagebreak";
							AddPrintObjects(print_section);
						
							print_section = new TrlDesk_PrintObj_WalkingList(context);
							print_section.bodystyle = "headereven";
							AddPrintObjects(print_section);
							TargetStreetName = "";
							StrAddress = "";
							continue;
						}
					}
					else
					{
						continue;
					}
				
				}
			
				// TargetStreetName is empty at the start of each pass, so no page break is added
				// before the first street.
				if (TargetStreetName != sqlVoterPrint.sqladdressHome.StreetName.Text.Trim())
				{
					if (TargetStreetName != "")
					{
						print_section = new TrlDesk_PrintObj_WalkingList(context);
						print_section.bodystyle = "pagebreak";
						AddPrintObjects(print_section);
					}
				
					TargetStreetName = sqlVoterPrint.sqladdressHome.StreetName.Text.Trim();
				}
			
				print_section = new TrlDesk_PrintObj_WalkingList(context);
				print_section.bodystyle = "bodyNameMedium";
			
				// Address key, e.g. Street "12 Main St", empty Street2 and zip "55555" give "12
				// Main St  55555" with two inner spaces. Trim removes only outer spaces, so the
				// printed address keeps both.
				StrAddress = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
				print_section.strAddress = StrAddress.Trim();
			
			
			
							
				// Collects the consecutive rows whose key matches into one section, one entry per
				// voter at that address.
				while (StrAddress == sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim())
				{
					mainvoter = new TrlCore.TrlCore_Cache_Voter_List_Print(context);
				
					int age;
					mainvoter.name = sqlVoterPrint.FirstName.Text.Trim() + " " + sqlVoterPrint.LastName.Text.Trim();
					mainvoter.party = sqlVoterPrint.Party.Text.Trim();
				
					mainvoter.birthdate = sqlVoterPrint.BirthDate.Data;
				
					// Uses calendar years only, so a voter whose birthday falls later this year is
					// shown one year older.
					age = year-mainvoter.birthdate.Year;
				
					mainvoter.age = age.ToString();
				
					mainvoter.Regdate = sqlVoterPrint.RegistrationDate.Data;
				
					mainvoter.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();
				
					mainvoter.votepercent = sqlVoterPrint.VoteHistoryPercent.Data.ToString() + "%";
				
				
					print_section.VoterArry.Add(mainvoter);
				
				
					// Loading the next row here is what lets the while condition compare that
					// row's address with the current key.
					p++;
				
					if (p < sqlVoterPrint.dtable.Rows.Count)
					{
						sqlVoterPrint.GetData(p);
						progress.Step();
						BlankLine = true;
					}
					else
					{
						// At the end of the table the current household is added at once. On the
						// odd pass the even pass then begins. BlankLine false stops the code after
						// the loop from adding the same section again.
						if (OddStreets)
						{
							AddPrintObjects(print_section);
							OddStreets = false;
							p = 0;
							print_section = new TrlDesk_PrintObj_WalkingList(context);
							print_section.bodystyle = "pagebreak";
							AddPrintObjects(print_section);
						
							print_section = new TrlDesk_PrintObj_WalkingList(context);
							print_section.bodystyle = "headereven";
							AddPrintObjects(print_section);
							TargetStreetName = "";
						
							BlankLine = false;
						
							break;
						}
						
						AddPrintObjects(print_section);
						BlankLine = false;
						break;
					}
				}
			
				// True only when the loop stopped on an address change, so the finished household
				// is added here.
				if (BlankLine)
					AddPrintObjects(print_section);
			
				BlankLine = true;
			
			
			}
			progress.Close();
			return false;
		}
	}
}
