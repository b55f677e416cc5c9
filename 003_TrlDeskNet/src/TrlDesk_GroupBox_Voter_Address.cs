/*
 * A group box of voter address controls that rewrites a few local city spellings and fills blank
 * city, state and county fields from a zip-code lookup. The nation table is read once when the box
 * is constructed. The control fields are public and are not created here, so they must be assigned
 * before AdjustCity or OnLeaveZipCode runs.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GroupBox_Voter_Address : ExtDesk_GroupBox
	{
		public ExtDesk_CheckBox		ctlBypassAddressConform;
		public ExtDesk_ComboBox 	ctlCity;
		public ExtDesk_ComboBox		ctlCounty;
		public ExtDesk_ComboBox 	ctlNation;
		public ExtDesk_ComboBox 	ctlState;
		public ExtDesk_DateTimePicker	ctlEffectiveDate;
		public ExtDesk_GroupBox		ctlGroupBox;
		public ExtDesk_TextBox		ctlCarrierRoute;
		public ExtDesk_TextBox		ctlDeliveryPoint;
		public ExtDesk_TextBox		ctlStreet;
		public ExtDesk_TextBox		ctlStreet2;
		public ExtDesk_TextBox		ctlStreet3;
		public ExtDesk_TextBox		ctlStreetFraction;
		public ExtDesk_TextBox 		ctlStreetName;
		public ExtDesk_TextBox 		ctlStreetNumber;
		public ExtDesk_TextBox 		ctlZipCode;
		public EventHandler EventHandler_Activity;
		// Regsiters.
		public TrlCore_SqlTable_Nation sqlnation;
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_Context context
		{
			get { return ((TrlCore_Context) base.context); }
		}
		// INSTANCE METHODS:

		public TrlDesk_GroupBox_Voter_Address (TrlCore_Context context)
		:
			base(context)
		{
			// Each box instance reads the whole nation table once, at construction.
			sqlnation = new TrlCore_SqlTable_Nation (context, context.global.sqldatabasePrimary,  true);
			sqlnation.SqlLoad(null);
		}

		public void AdjustCity()
		{
			// If the city was just changed, we test it against the official U.S. city name, if it is supposed to be the official name.

			if (ctlCity.IsUpdated() == false)
				return;

			// Matching is on the lower-cased text, so any capitalisation matches; for example,
			// "MPLS." becomes "Minneapolis". Spellings not listed stay unchanged.
			switch (ctlCity.Text.ToLower())
			{
				case "inver grover height":	case "inver grover hts": case "inver grover hgts": case "inver grover":
					ctlCity.Text = "Inver Grove Hgts."; 
					break;
				case "mpls": case "mpls.":
					ctlCity.Text = "Minneapolis"; 
					break;
				case "saint cloud": case "st cloud":
					ctlCity.Text = "St. Cloud"; 
					break;
				case "st louis park":
					ctlCity.Text = "St. Louis Park"; 
					break;
				case "st paul":	case "st.paul": case "saint paul":
					ctlCity.Text = "St. Paul"; 
					break;
			}
		}

		/// <summary>
		/// Runs when focus leaves the zip box. It queries the zip table only when a zip is entered
		/// and at least one of city, state or county is still empty.
		/// </summary>
		public void OnLeaveZipCode(object sender, EventArgs evArgs)
		{
			// Check to see if it can be tested.

			TrlCore_SqlTable_ZipCode sqlzipcode = new TrlCore_SqlTable_ZipCode(this.context);
			sqlzipcode.SelectColumn (sqlzipcode.City);
			sqlzipcode.SelectColumn (sqlzipcode.State);
			sqlzipcode.SelectColumn (sqlzipcode.County);
			if ((this.ctlZipCode.Text != ""))
			{
				if ((this.ctlCity.Text != "") && (this.ctlState.Text != "") && (this.ctlCounty.Text != ""))
				    return;
				// Only the zip cut to five characters is used for the read.
				string strZipCode = ExtCore_String.Truncate(context, (this.ctlZipCode.Text),  5);
				// Conditional mode is switched on just for this read and switched off again once
				// the fields are handled.
				sqlzipcode.Conditional = true;
				int intFetch = sqlzipcode.Read(strZipCode);
				string strCity;
				// City is capped at 18 characters and county at 34; for example, a 20-character
				// city keeps its first 18.
				if (sqlzipcode.City.Text.Length > 18)
					strCity = sqlzipcode.City.Text.Substring(0, 18);
				else
					strCity = sqlzipcode.City.Text;
				string strCounty;
				if (sqlzipcode.County.Text.Length > 34)
					strCounty = sqlzipcode.County.Text.Substring(0, 34);
				else
					strCounty = sqlzipcode.County.Text;
				// Fields are filled only when the read returns 0. Each field is filled only if it
				// is blank after trimming, so text the user typed is never overwritten.
				if (intFetch == 0)
				{
					if (this.ctlCity.Text.Trim() == "")
					{
						ctlCity.Text = strCity;
					}
					if (this.ctlState.Text.Trim() == "")
					{
						ctlState.Text = sqlzipcode.State.Text;
					}
					if (this.ctlCounty.Text.Trim() == "")
					{
						ctlCounty.Text = strCounty;
					}
				}
				sqlzipcode.Conditional = false;
			}
		}

	} // class
} // ns
