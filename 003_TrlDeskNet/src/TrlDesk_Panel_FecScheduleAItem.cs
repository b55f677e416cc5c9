/*
 * Renders one Schedule A itemized receipt as a fixed-size panel: OnPaint draws the form image, and
 * the red labels built by Prepare sit over its boxes. Prepare must run first, because it creates
 * every label field that the SetLabels overloads and SetElection write to. A contribution, conduit
 * contribution or transfer-in fills the panel. The contribution paths call the voter overload for
 * name and employer, then the address overload for the mailing address, then SetElection, which
 * finds the election in the shared election table and marks the matching election box.
 */
#region Using Directives

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

#endregion

namespace TrlDeskNet
{
	public class TrlDesk_Panel_FecScheduleAItem : TrlDesk_Panel
	{
		public ExtDesk_Label ctlFullName;
		public ExtDesk_Label ctlStreet;
		public ExtDesk_Label ctlCity;
		public ExtDesk_Label ctlState;
		public ExtDesk_Label ctlZipCode;
		public ExtDesk_Label ctlMonth;
		public ExtDesk_Label ctlDay;
		public ExtDesk_Label ctlYear;
		public ExtDesk_Label ctlFecId;
		public ExtDesk_Label ctlEmployer;
		public ExtDesk_Label ctlOccupation;
		public ExtDesk_Label ctlElectionYear;
		public ExtDesk_Label ctlPrimaryElection;
		public ExtDesk_Label ctlGeneralElection;
		public ExtDesk_Label ctlOtherElection;
		public ExtDesk_Label ctlOtherSpecify;
		public ExtDesk_Label ctlAmount;
		public ExtDesk_Label ctlAmountCTD;
		public ExtDesk_Label ctlMemoFlag;
		public ExtDesk_Label ctlMemoText;
		public ExtDesk_Label ctlDateNote;

		private string _FullName;

		public DataRow datarow;
		/// <summary>
		/// Set by SetElection to the row it found, so callers can read the election after the call
		/// returns; sqlelection keeps the table that row came from.
		/// </summary>
		public DataRow datarowElection;
		public TrlCore_SqlTable_Election sqlelection;

		public string FullName  
		{ 
			set 
			{
				_FullName = value;

			} 
		}

		public TrlDesk_Panel_FecScheduleAItem(TrlCore_Context context)
			: base(context)
		{
		}

		/// <summary>
		/// Every label is red, positioned in panel pixels and added to Controls here, so callers
		/// only need to keep the returned reference.
		/// </summary>
		public ExtDesk_Label CreateLabel(Point point, Size size)
		{
			ExtDesk_Label label;
			
			label = new ExtDesk_Label(context);
			
			label.Location = point;
			label.Size = size;
			label.ForeColor = Color.Red;
			
			this.Controls.Add(label);

			return label;
		}

		protected override void OnPaint(PaintEventArgs args)
		{
			base.OnPaint(args);
			
			// The form image is drawn from the panel's top-left corner, the same origin the label
			// coordinates in Prepare are measured from.
			var bitmap = new Bitmap(TrlDesk_Resource.GetImage(context, "FecScheduleAItem.png"));
			
			args.Graphics.DrawImage(bitmap, new Point(0, 0));
			
			var brush = new SolidBrush(this.BackColor);

			// Covers a 20 by 20 pixel square at x 0, y 20 of the image with the panel's back
			// color, which Prepare sets to white.
			args.Graphics.FillRectangle(brush, new Rectangle(0, 20, 20, 20));

			brush.Dispose();
		}

		public void Prepare()
		{
			int intHeight;

			// The 730 by 240 size matches the coordinate grid used for the labels below. Every
			// label is 14 pixels tall except ctlMemoText, which gets 50.
			this.Width = 730;
			this.Height = 240;
			this.BackColor = Color.White;

			intHeight = 14;
			
			// Address section of Type A

			ctlFullName = CreateLabel(new Point(30, 16), new Size(440, intHeight));
			ctlStreet = CreateLabel(new Point(30, 48), new Size(440, intHeight));

			ctlCity = CreateLabel(new Point(30, 80), new Size(200, intHeight));
			ctlState = CreateLabel(new Point(280, 80), new Size(40, intHeight));
			ctlZipCode = CreateLabel(new Point(350, 80), new Size(100, intHeight));

			ctlFecId = CreateLabel(new Point(285, 110), new Size(140, intHeight));

			ctlEmployer = CreateLabel(new Point(30, 160), new Size(200, intHeight));
			ctlOccupation = CreateLabel(new Point(266, 160), new Size(200, intHeight));

			ctlElectionYear = CreateLabel(new Point(90, 177), new Size(40, intHeight));
			ctlPrimaryElection = CreateLabel(new Point(30, 193), new Size(15, intHeight));
			ctlGeneralElection = CreateLabel(new Point(117, 193), new Size(15, intHeight));
			ctlOtherElection = CreateLabel(new Point(30, 210), new Size(15, intHeight));
			ctlOtherSpecify = CreateLabel(new Point(30, 228), new Size(200, intHeight));

			ctlAmountCTD = CreateLabel(new Point(265, 207), new Size(195, intHeight));

			// Payment section of Type A

			ctlMonth = CreateLabel(new Point(504, 50), new Size(30, intHeight));
			ctlDay = CreateLabel(new Point(562, 50), new Size(30, intHeight));
			ctlYear = CreateLabel(new Point(624, 50), new Size(60, intHeight));
			ctlDateNote = CreateLabel(new Point(490, 68), new Size(230, intHeight));

			ctlAmount = CreateLabel(new Point(510, 137), new Size(190, intHeight));
			
			ctlMemoFlag = CreateLabel(new Point(502, 170), new Size(14, intHeight));
			ctlMemoText = CreateLabel(new Point(490, 190), new Size(230, 50));

			// Amounts are right aligned so the two-decimal figures line up at the right edge of
			// their boxes, and the date parts are centered in their narrow boxes.
			ctlAmount.TextAlign = ContentAlignment.TopRight;
			ctlAmountCTD.TextAlign = ContentAlignment.TopRight;

			ctlMonth.TextAlign = ContentAlignment.TopCenter;
			ctlDay.TextAlign = ContentAlignment.TopCenter;
			ctlYear.TextAlign = ContentAlignment.TopCenter;
		}

		/// <summary>
		/// Overwrites only the amount box, using the same two-decimal formatting as the SetLabels
		/// overloads.
		/// </summary>
		public void SetAmount(decimal decAmount)
		{
			ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, decAmount, 2);
		}

		/// <summary>
		/// Marks the election boxes for the given election id. An id of 0 clears the three boxes
		/// and the other-election text, but leaves ctlElectionYear as it was.
		/// </summary>
		public void SetElection(int intElectionId)
		{
			string strFecCode;

			if (intElectionId == 0)
			{
				ctlPrimaryElection.Text = "";
				ctlGeneralElection.Text = "";
				ctlOtherElection.Text = "";
				ctlOtherSpecify.Text = "";

				return;
			}

			// The cached table in context.global is searched first. Only when the id is missing is
			// a fresh table fetched with GetElections and searched again; a miss there throws with
			// the id in the message.
			sqlelection = context.global.sqlelection;

			sqlelection.FindRow(intElectionId);

			if (sqlelection.drow == null)
			{
				sqlelection = context.global.GetElections();

				sqlelection.FindRow(intElectionId);

				if (sqlelection.drow == null)
				{
					throw new ExtCore_Exception
						(
						string.Format("Election id {0} not found in election table", intElectionId),
						"C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Panel\\TrlDesk_Panel_FecScheduleAItem.CS",
						"SetElection",
						166
						);
				}
			}

			datarowElection = sqlelection.drow;

			strFecCode = sqlelection.ElectionFECCode.Text;

			// The code is read as one type letter followed by four characters shown as the
			// election year: for example, P2024 gives 2024 and a mark in the primary box. A code
			// of any other length leaves all election labels unchanged, including marks from an
			// earlier call.
			if (strFecCode.Length == 5)
			{
				ctlElectionYear.Text = strFecCode.Substring(1, 4);

				switch (strFecCode[0])
				{
					case 'P':

						ctlPrimaryElection.Text = "X";
						ctlGeneralElection.Text = "";
						ctlOtherElection.Text = "";
						ctlOtherSpecify.Text = "";

						break;


					case 'G':

						ctlPrimaryElection.Text = "";
						ctlGeneralElection.Text = "X";
						ctlOtherElection.Text = "";
						ctlOtherSpecify.Text = "";

						break;


					// Any first letter other than P or G marks the other box and shows the
					// election's name as the specification.
					default:

						ctlPrimaryElection.Text = "";
						ctlGeneralElection.Text = "";
						ctlOtherElection.Text = "X";
						ctlOtherSpecify.Text = sqlelection.ElectionName.Text;
						break;
				}
			}
		}

		/// <summary>
		/// Passes null for the earmark contribution, which is read only in the incoming-earmark
		/// branch.
		/// </summary>
		public void SetLabels(TrlCore_SqlTable_Contribution sqlcontribution)
		{
			SetLabels(sqlcontribution, null);
		}
		
		public void SetLabels(TrlCore_SqlTable_Contribution sqlcontribution, TrlCore_SqlTable_Contribution sqlcontributionEarmark)
		{
			// Voter first, then its mailing address: the voter overload fills name and employer,
			// and the address overload fills street, city, state and ZIP, so neither overwrites
			// the other.
			SetLabels(sqlcontribution.sqlvoter);
			
			SetLabels(sqlcontribution.sqlvoter.sqladdressMailing);

			// Month and day are zero padded to two digits and the year to four: for example, 5
			// March 2024 gives 03, 05 and 2024.
			this.ctlMonth.Text = sqlcontribution.ContributionDate.Data.Month.ToString("00");
			this.ctlDay.Text = sqlcontribution.ContributionDate.Data.Day.ToString("00");
			this.ctlYear.Text = sqlcontribution.ContributionDate.Data.Year.ToString("0000");
			this.ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, sqlcontribution.Amount.Data, 2);
			// ctlAmountCTD always gets the same row of x characters on this path rather than a
			// computed figure.
			this.ctlAmountCTD.Text = "xxxxxxx.xx";

			SetElection(sqlcontribution.ElectionId.Data);

			// Only the first matching condition sets the memo, so the order of these tests decides
			// which memo wins when several flags are set. Payment method 9 is checked before any
			// earmark or reattribution flag.
			if (sqlcontribution.PaymentMethodId.Data == 9)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = FecScheduleA_Base.GenerateTransferInMemoText(sqlcontribution);
			}
			else if (sqlcontribution.FlagEarmarkIncoming.Data)
			{
				ctlMemoFlag.Text = "";
				ctlMemoText.Text = FecScheduleA_Base.GenerateIncomingEarmarkMemoText(sqlcontribution, sqlcontributionEarmark);
			}
			else if (sqlcontribution.EarmarkGoingOutFlag.Data)
			{
				// For outgoing earmarks, the memo box is ticked only when the pass-through flag is
				// set, while the generated memo text is shown either way.
				if (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
					ctlMemoFlag.Text = "X";
				else
					ctlMemoFlag.Text = "";
				
				ctlMemoText.Text = FecScheduleA_Base.GenerateOutgoingEarmarkMemoText(sqlcontribution);
			}
			else if (sqlcontribution.Reattributed.Data)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else if (sqlcontribution.Reattribution.Data)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else if (sqlcontribution.Redesignated.Data)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else if (sqlcontribution.Redesignation.Data)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else if (sqlcontribution.ReturnedCheck.Data)
			{
				// A returned check shows its stored memo text without ticking the memo box, unlike
				// the reattribution and redesignation cases above.
				ctlMemoFlag.Text = "";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else if (sqlcontribution.FECMemoFlag.Data)
			{
				ctlMemoFlag.Text = "X";
				ctlMemoText.Text = sqlcontribution.MemoText.Text;
			}
			else
			{
				// With no flag set, both memo labels are cleared so text from a previous fill does
				// not carry over.
				ctlMemoFlag.Text = "";
				ctlMemoText.Text = "";
			}
		}

		/// <summary>
		/// Same fill as the contribution overload, except that the memo box is always ticked and
		/// the memo text is a fixed conduit note, whatever flags the contribution carries.
		/// </summary>
		public void SetLabels_Conduit(TrlCore_SqlTable_Contribution sqlcontribution)
		{
			SetLabels(sqlcontribution.sqlvoter);

			SetLabels(sqlcontribution.sqlvoter.sqladdressMailing);

			this.ctlMonth.Text = sqlcontribution.ContributionDate.Data.Month.ToString("00");
			this.ctlDay.Text = sqlcontribution.ContributionDate.Data.Day.ToString("00");
			this.ctlYear.Text = sqlcontribution.ContributionDate.Data.Year.ToString("0000");
			this.ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, sqlcontribution.Amount.Data, 2);
			this.ctlAmountCTD.Text = "xxxxxxx.xx";

			SetElection(sqlcontribution.ElectionId.Data);

			ctlMemoFlag.Text = "X";
			ctlMemoText.Text = "Total earmarked through conduit. PAC limit not affected.";
		}

		/// <summary>
		/// Fills the panel from a transfer-in record, with the transferer supplying name and
		/// address. Unlike the contribution paths, ctlMemoFlag, ctlEmployer and ctlOccupation are
		/// not touched.
		/// </summary>
		public void SetLabels(TrlCore_SqlTable_TransferIn sqltransferin)
		{
			TrlCore_SqlTable_Transferer sqltransferer;
			string strStreet;

			if (sqltransferin.TransferInId.Data == 0)
			{	// phony record, so don't copy over
				// Each field shown here is filled with x characters, and the year gets only two.
				// The election boxes still come from the record's ElectionId.
				this.ctlFullName.Text = "xxxxxxxxxxxxxxxxxxxx";
				this.ctlStreet.Text = "xxxxxxxxxxxxxxxxxxxx";
				this.ctlCity.Text = "xxxxxxxxxx";
				this.ctlState.Text = "xx";
				this.ctlZipCode.Text = "xxxxx";
				this.ctlMonth.Text = "xx";
				this.ctlDay.Text = "xx";
				this.ctlYear.Text = "xx";
				this.ctlAmount.Text = "xxxxxxx.xx";
				this.ctlAmountCTD.Text = "xxxxxxx.xx";

				SetElection(sqltransferin.ElectionId.Data);

				ctlMemoText.Text = "Transfer In Affiliated";

				return;
			}

			sqltransferer = sqltransferin.sqltransferer;

			// An empty committee name falls back to first name, a space and last name; otherwise
			// the committee name is shown alone.
			if (sqltransferer.CommitteeName.Text == "")
				this.ctlFullName.Text = sqltransferer.FirstName.Text + " " + sqltransferer.LastName.Text;
			else
				this.ctlFullName.Text = sqltransferer.CommitteeName.Text;

			// Only Street2 is appended here, with a comma and a space, whereas the address
			// overload also appends Street3.
			strStreet = sqltransferer.Street.Text;
			if (sqltransferer.Street2.Text != "")
				strStreet += ", " + sqltransferer.Street2.Text;

			this.ctlStreet.Text = strStreet;
			this.ctlCity.Text = sqltransferer.City.Text;
			this.ctlState.Text = sqltransferer.State.Text;
			this.ctlZipCode.Text = sqltransferer.ZipCode.Text;

			this.ctlMonth.Text = sqltransferin.TransferDate.Data.Month.ToString("00");
			this.ctlDay.Text = sqltransferin.TransferDate.Data.Day.ToString("00");
			this.ctlYear.Text = sqltransferin.TransferDate.Data.Year.ToString("0000");
			this.ctlAmount.Text = ExtCore_Decimal.GetFormatted(context, sqltransferin.Amount.Data, 2);
			this.ctlAmountCTD.Text = "xxxxxxx.xx";

			SetElection(sqltransferin.ElectionId.Data);

			ctlMemoText.Text = "Transfer In Affiliated";
		}

		/// <summary>
		/// Joins the street lines and skips empty ones: for example, 12 Main St, Apt 4 and an empty
		/// Street3 give 12 Main St, Apt 4.
		/// </summary>
		public void SetLabels(TrlCore_SqlTable_Address sqladdress)
		{
			string strStreet;

			strStreet = sqladdress.Street.Text;
			if (sqladdress.Street2.Text != "")
				strStreet += ", " + sqladdress.Street2.Text;
			if (sqladdress.Street3.Text != "")
				strStreet += ", " + sqladdress.Street3.Text;

			this.ctlStreet.Text = strStreet;
			this.ctlCity.Text = sqladdress.City.Text;
			this.ctlState.Text = sqladdress.State.Text;
			this.ctlZipCode.Text = sqladdress.ZipCode.Text;
		}

		/// <summary>
		/// The name comes from GetLastFirstMiddle. Employer and occupation are written only when
		/// Employer.Selected is true; otherwise both labels keep whatever text they had before.
		/// </summary>
		public void SetLabels(TrlCore_SqlTable_Voter sqlvoter)
		{
			this.ctlFullName.Text = sqlvoter.GetLastFirstMiddle();

			if (sqlvoter.Employer.Selected)
			{
				this.ctlEmployer.Text = sqlvoter.Employer.Text;
				this.ctlOccupation.Text = sqlvoter.Occupation.Text;
			}
		}
	}
}
