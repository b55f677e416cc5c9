/*
 * Lists expenditure categories in a grid and lets the user move invoices between categories, fill
 * in missing FEC categories and, in developer mode, load CA categories. The constructor builds the
 * main table object and hands it to the base list as sqltable. SetSqlSelect and SetHeading then
 * decide what that table loads and what the grid shows. Dragging one row onto another runs
 * PrepareMerge to load the source category's invoices, then Merge to move them to the target
 * category inside an audit transaction. The File menu actions work on the same loaded rows, and
 * one of them uses Fix_GaldarelCode to turn a free-text description into a three-digit code.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// The base Standard routines act on sqltable, which is set to sqlexpenditurecategory. Every
	/// grid index, GetData, GetDataThruView and SqlUpdate in this class therefore goes to that one
	/// table object.
	/// </summary>
	public class TrlDesk_List_ExpenditureCategory : TrlDesk_Panel_List
	{
		/// <summary>
		/// Main table: the base list loads it from SetSqlSelect, the drag handlers read it through
		/// GetDataThruView, and the fix-up action updates it row by row.
		/// </summary>
		TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategory { get; set; }
		/// <summary>
		/// PrepareMerge refills this object on each drop with the dragged category's row, keyed by
		/// the source id.
		/// </summary>
		TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategoryfrom { get; set; }
		/// <summary>
		/// Holds the invoices that use the dragged category once PrepareMerge has run. Its row
		/// count decides whether OnDragDrop and Merge write anything.
		/// </summary>
		TrlCore_SqlTable_Invoice sqlinvoicefrom { get; set; }

		public TrlDesk_List_ExpenditureCategory (TrlCore_Context context) : base(context)
		{
			this.EnableMenuFile = true;
			this.EnableMenuFileInternal = true;
			// The Include check boxes shown here are what RowIncluded reads in the fix-up action,
			// so only ticked rows get an FEC category assigned.
			this.ShowIncludeColumn = true;
			// Editing is switched on only in developer mode, and export follows the global
			// setting, so ordinary users get a list they cannot edit in the grid.
			if ( context.global.Developer ) this.AllowEdit = true;
			this.AllowExport = context.global.AllowExport;

			this.sqlexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
			// JoinSearchTables is called before the table becomes sqltable. SetHeading and
			// SetSqlSelect later read fields through its sqlexpenditurecategoryfec and
			// sqlstateexpenditurecategory sub-tables.
			this.sqlexpenditurecategory.JoinSearchTables();
			this.sqltable = this.sqlexpenditurecategory;

			// Both "from" objects are created once here with the extra true argument, and
			// PrepareMerge refills them on every drop instead of creating new ones.
			this.sqlexpenditurecategoryfrom = new TrlCore_SqlTable_ExpenditureCategory(context,true);
			this.sqlinvoicefrom = new TrlCore_SqlTable_Invoice(context,true);
			this.TreeNodeImage = ExtDesk_Icon.pricelist16;
			this.LaunchTitle = "Expenditure Category List";
			this.LaunchProgressMessage = "Preparing expenditure category list...";
		}

		/// <summary>
		/// Clear, Print and Refresh delegate to the base Standard routines, which work on sqltable
		/// as set in the constructor.
		/// </summary>
		public override void ActionClear ()
		{
			this.StandardClear ();
		}
		
		public override void ActionOpenNew ()
		{
			// The card gets this list as its owner and RecordID 0 before Prepare. Because it runs
			// as a modal dialog, FreeResources runs only after the user closes it.
			ExtDesk_Panel_Card card = new TrlDesk_Card_ExpenditureCategory (context,this);
			card.RecordID = 0;
			card.Prepare ();
			card.LaunchAsModalDialog ();
			card.FreeResources ();
		}
			
		public override void ActionPrint ()
		{
			this.StandardPrint ();
		}
				
		public override void ActionRefresh ()
		{
			this.StandardRefresh ();
		}
		
		/// <summary>
		/// Maps a free-text description to a three-digit code string by exact match. Leading and
		/// trailing blanks are trimmed and every comma is removed before matching; inner spaces and
		/// letter case are kept, so matching is case-sensitive. For example, "food,office
		/// supplies,postage" becomes "foodoffice suppliespostage" and maps to "001". "gas" maps to
		/// "002", while "Gas" matches nothing and falls to the default "001". strWork must not be
		/// null, since Trim is called on it directly.
		/// </summary>
		public string Fix_GaldarelCode(string strWork)
		{
			// Trim runs before the commas are removed, so a blank left between a word and a comma
			// survives. " gas , " trims to "gas ,", loses the comma to become "gas " with a
			// trailing space, misses the "gas" case and returns the default "001" rather than
			// "002".
			strWork = strWork.Trim ();
			strWork = strWork.Replace (",","");

			// The switch returns only "001" through "009" and "011", with the cases grouped by
			// code. Any text not listed, whatever its length, takes the default "001".
			switch (strWork)
			{
			case "Brdige Rd. office": return "001";
			case "Bridge Rd. office": return "001";
			case "camapign consultant": return "001";
			case "campagin consultant": return "001";
			case "Campaign Consultant": return "001";
			case "campaign consultant- Jan.": return "001";
			case "campaign consultant- July": return "001";
			case "campaign consultant-June": return "001";
			case "campaign consultants": return "001";
			case "consultant": return "001";
			case "consulting": return "001";
			case "envelopescontribution cards etc": return "001";
			case "foodoffice suppliespostage": return "001";
			case "insurance on offices": return "001";
			case "internet office supplies": return "001";
			case "July rent on M-burg office": return "001";
			case "KC office": return "001";
			case "Martinsburg office": return "001";
			case "media consulting and production": return "001";
			case "office assistance": return "001";
			case "office clean up": return "001";
			case "office cleaning": return "001";
			case "Office Computer": return "001";
			case "office expense": return "001";
			case "Office Expenses": return "001";
			case "office furniture": return "001";
			case "office hook-up": return "001";
			case "Office Rent": return "001";
			case "Office Rent/Dec. rent": return "001";
			case "Office Rent/Nov.rent": return "001";
			case "Office Rent/parking pass": return "001";
			case "office rental in Martinsburg": return "001";
			case "office supplies": return "001";
			case "office suppliesfood": return "001";
			case "offices supplies": return "001";
			case "payroll": return "001";
			case "payroll #3": return "001";
			case "payroll taxes": return "001";
			case "use of office space": return "001";
			case "utlilites- Bridge Rd. office": return "001";
			case "water bill-KC office": return "001";
			case "6542": return "001";
			case "1777447": return "001";
			case "6043332": return "001";
			case "103541441": return "001";
			case "921221543": return "001";
			case "2800055259": return "001";
			case "301588388001": return "001";
			case "postage": return "001";
			case "reception": return "001";
			case "supplies": return "001";
			case "video and editing": return "001";
			case "#0008043332": return "001";
			case "#005043332": return "001";
			case "#3060 Frontrunner": return "001";
			case "#3517": return "001";
			case "#3705": return "001";
			case "#4 3/20-3/31/00": return "001";
			case "#46584 RECEPTION": return "001";
			case "#6271": return "001";
			case "#6643": return "001";
			case "#980006": return "001";
			case "$1000. for P06 and $1000. for G06": return "001";
			case "07-08 premium": return "001";
			case "1/2 mth. rent": return "001";
			case "151 206-8087 217": return "001";
			case "2 spots for half month": return "001";
			case "2 tickets to convention": return "001";
			case "2004 Corporate Income tax": return "001";
			case "3 tickets": return "001";
			case "3/1-3/3": return "001";
			case "4/17-4/28": return "001";
			case "4/3-4/14/00": return "001";
			case "5/1-5/12": return "001";
			case "5/15-5/26": return "001";
			case "5/26-6/9/00": return "001";
			case "6/12-6/23": return "001";
			case "6/26-6/21/2000": return "001";
			case "800 line": return "001";
			case "877/555-0101": return "001";
			case "877-555-0102": return "001";
			case "941 deposit": return "001";
			case "accomadations": return "001";
			case "accounting": return "001";
			case "accounting services": return "001";
			case "acounting": return "001";
			case "Administrative/Salary/Overhead Expenses": return "001";
			case "annual membership": return "001";
			case "AOL internet service": return "001";
			case "April rent": return "001";
			case "Apt. A": return "001";
			case "Apt. A Feb. bill": return "001";
			case "Apt. C": return "001";
			case "Apt. C final bill": return "001";
			case "Apt.A": return "001";
			case "artist fee": return "001";
			case "artwork printing": return "001";
			case "artworkprinting": return "001";
			case "as on program": return "001";
			case "atwork printing": return "001";
			case "audio equipment": return "001";
			case "Aug. rent": return "001";
			case "automated calls": return "001";
			case "balloon set up screen": return "001";
			case "Balloons": return "001";
			case "band": return "001";
			case "banner": return "001";
			case "baseball": return "001";
			case "Battleground 2002": return "001";
			case "beef from Jr. exhibitors": return "001";
			case "beginning bal.": return "001";
			case "beverage": return "001";
			case "beverages": return "001";
			case "blast email": return "001";
			case "Blenko Bottles": return "001";
			case "bonus": return "001";
			case "books": return "001";
			case "box fee": return "001";
			case "box rental": return "001";
			case "box rental for the year": return "001";
			case "BRE account": return "001";
			case "breakfast": return "001";
			case "breakfast for new teachers": return "001";
			case "Brickstreet Mutual WC insurance": return "001";
			case "Bridge Rd. keys": return "001";
			case "BRM": return "001";
			case "BRM permit": return "001";
			case "BRM postage": return "001";
			case "brochure": return "001";
			case "brother printer service": return "001";
			case "BRP": return "001";
			case "bulk mail permit": return "001";
			case "bulk mailing": return "001";
			case "bumper stickers": return "001";
			case "bumper stickers aprons": return "001";
			case "bus rental": return "001";
			case "business cards": return "001";
			case "business reply": return "001";
			case "business reply newel": return "001";
			case "Business Reply Permit": return "001";
			case "business reply postage": return "001";
			case "business reply renewel": return "001";
			case "cable": return "001";
			case "cable service": return "001";
			case "campaign software": return "001";
			case "campaign software and support": return "001";
			case "campaign training": return "001";
			case "Campaign worker": return "001";
			case "Campaign Workers' Salaries": return "001";
			case "candiadate committee": return "001";
			case "candidate contribution": return "001";
			case "candy": return "001";
			case "card printing": return "001";
			case "card production": return "001";
			case "cards": return "001";
			case "cards for Pkbg reception": return "001";
			case "carpet cleaning": return "001";
			case "cart sponsor": return "001";
			case "carter cable": return "001";
			case "carter internet": return "001";
			case "catering": return "001";
			case "cell phone": return "001";
			case "charging cradle": return "001";
			case "charter flight": return "001";
			case "checks": return "001";
			case "checks envelopes": return "001";
			case "city fees": return "001";
			case "city service": return "001";
			case "city service fee": return "001";
			case "city service fee- final payment on": return "001";
			case "city service fee-March": return "001";
			case "city service fees": return "001";
			case "cleaning": return "001";
			case "comfort stations": return "001";
			case "computer": return "001";
			case "computer for CRW HQ": return "001";
			case "computer for Headquarters": return "001";
			case "computer repairs": return "001";
			case "computer service": return "001";
			case "computer services": return "001";
			case "computer servies": return "001";
			case "computer software": return "001";
			case "computer supplies": return "001";
			case "computer support": return "001";
			case "Computers and service": return "001";
			case "Congressional retreat": return "001";
			case "contract renewal": return "001";
			case "contract renewal for 2 years": return "001";
			case "contract renewel": return "001";
			case "Contract work": return "001";
			case "copier rental": return "001";
			case "copier rental- 2 mths.": return "001";
			case "copier supplies": return "001";
			case "copies": return "001";
			case "coping": return "001";
			case "copying": return "001";
			case "credit on credit card": return "001";
			case "CREDIT CARD : SEE BELOW": return "001";
			case "Credit Card :see below": return "001";
			case "credit card payment": return "001";
			case "CREDIT CARD: SEE BELOW": return "001";
			case "CREDIT CARD:SEE BELOW": return "001";
			case "credit card;see below": return "001";
			case "credit on credit card statement": return "001";
			case "credit on credit card; double charg": return "001";
			case "CSF Remittance Form": return "001";
			case "Dec. salary": return "001";
			case "deposit": return "001";
			case "digital one rate plan": return "001";
			case "dinner": return "001";
			case "dinner and driving": return "001";
			case "direct mail": return "001";
			case "direct mail piece": return "001";
			case "directories": return "001";
			case "disgorgement per Westar Energy matt": return "001";
			case "DM letter": return "001";
			case "DM piece": return "001";
			case "domain registration": return "001";
			case "domain renewal": return "001";
			case "domain renewals": return "001";
			case "donation": return "001";
			case "donation to charity": return "001";
			case "donation to non-profit": return "001";
			case "Donations": return "001";
			case "door": return "001";
			case "dues": return "001";
			case "editing": return "001";
			case "Election night party": return "001";
			case "electric bill": return "001";
			case "employer remittance": return "001";
			case "Employer Remittance Form": return "001";
			case "Employer's Quarterly Fed.Tax Retu": return "001";
			case "Emplyer Remittance Form": return "001";
			case "envelopes": return "001";
			case "Eployment Security Quarterly Repo": return "001";
			case "equipment": return "001";
			case "equipment and rent": return "001";
			case "equipment rental": return "001";
			case "Exhibit space at fairs": return "001";
			case "expenses": return "001";
			case "expenses incurred for Bush visit": return "001";
			case "fair booth": return "001";
			case "Fax Blasting": return "001";
			case "fax machine": return "001";
			case "FEC conference and phone": return "001";
			case "FEC seminar registration": return "001";
			case "Fed. and State Unemployment": return "001";
			case "Fed. Unemployment": return "001";
			case "Fed.& State Unemployment": return "001";
			case "Fed./State Unemployment": return "001";
			case "Fed/State Unemployment": return "001";
			case "federal taxes 55-0768402": return "001";
			case "Federal Unemployment Tax Deposit": return "001";
			case "fee": return "001";
			case "fee for HQ": return "001";
			case "fees": return "001";
			case "filing fee": return "001";
			case "finance charge": return "001";
			case "first and last deposits": return "001";
			case "floral arrangement": return "001";
			case "flowers": return "001";
			case "flowers for Northup-Graff Party": return "001";
			case "food": return "001";
			case "food and beverage": return "001";
			case "food and beverage expenses": return "001";
			case "food and beverages": return "001";
			case "food and parking": return "001";
			case "food and supplies": return "001";
			case "food ands beverage": return "001";
			case "Food for McCain/DeLay Rally": return "001";
			case "food for Northrup reception": return "001";
			case "for debt retirement from 2008": return "001";
			case "full year PO box rental": return "001";
			case "furniture rental": return "001";
			case "gala": return "001";
			case "geneal cleaning": return "001";
			case "General 2006": return "001";
			case "golf outing": return "001";
			case "golf sponsorship": return "001";
			case "golf tournament": return "001";
			case "Grand Total": return "001";
			case "Graney invitation": return "001";
			case "graphic design": return "001";
			case "groceries": return "001";
			case "headquarter signs": return "001";
			case "headquarters rent": return "001";
			case "headquarters utilities": return "001";
			case "historical material": return "001";
			case "hole sponsorship": return "001";
			case "hor d'oeuvres and service": return "001";
			case "HQ cable service": return "001";
			case "income tax": return "001";
			case "incumbant dues": return "001";
			case "ink": return "001";
			case "installation": return "001";
			case "insurance": return "001";
			case "insurance policy": return "001";
			case "intenet expense": return "001";
			case "intent hosting": return "001";
			case "interent": return "001";
			case "interent administration": return "001";
			case "interent hosting": return "001";
			case "interent service": return "001";
			case "internet": return "001";
			case "internet administration": return "001";
			case "internet fee": return "001";
			case "internet hosting": return "001";
			case "internet plane ticket": return "001";
			case "internet processing": return "001";
			case "internet processing fee": return "001";
			case "internet search": return "001";
			case "Internet Serivce": return "001";
			case "internet service": return "001";
			case "internet services": return "001";
			case "internet sesrvice": return "001";
			case "internet supplies": return "001";
			case "invitaionsenvelopes": return "001";
			case "invitations": return "001";
			case "invitations envelopes": return "001";
			case "invoice #5552": return "001";
			case "IT": return "001";
			case "ITEMIZE:accommadations": return "001";
			case "Jan. 10-Feb. 182000": return "001";
			case "Pat's phone": return "001";
			case "July 1-15th Kim's cable": return "001";
			case "July and August rent": return "001";
			case "JUNE RENT": return "001";
			case "June retainer": return "001";
			case "KC": return "001";
			case "KC HQ": return "001";
			case "KC utilites": return "001";
			case "KC utility": return "001";
			case "keys": return "001";
			case "labels": return "001";
			case "lapel pin": return "001";
			case "lapel pins": return "001";
			case "laptop": return "001";
			case "leadership luncheon": return "001";
			case "lette openers": return "001";
			case "letter to Steptoe": return "001";
			case "letterhead": return "001";
			case "letterhead envelopes": return "001";
			case "lighting and sound": return "001";
			case "literature": return "001";
			case "livestock program": return "001";
			case "livestock purchase": return "001";
			case "locks on Headquarters": return "001";
			case "lodging": return "001";
			case "long distance charges": return "001";
			case "lost parking card": return "001";
			case "luncheon": return "001";
			case "luncheon and projection rental": return "001";
			case "luncheons": return "001";
			case "mail and postage": return "001";
			case "mail piece": return "001";
			case "mail supplies": return "001";
			case "mailbox fee": return "001";
			case "mailbox rental": return "001";
			case "mailing": return "001";
			case "mailings": return "001";
			case "maps": return "001";
			case "March rent": return "001";
			case "market lamb": return "001";
			case "Martinsburg cable": return "001";
			case "Martinsburg lunch": return "001";
			case "Martinsburg utility": return "001";
			case "May rent": return "001";
			case "Media": return "001";
			case "media production": return "001";
			case "meeting": return "001";
			case "meeting room and lunch": return "001";
			case "merchant fees": return "001";
			case "Microsoft Windows Pro 2000": return "001";
			case "misc.": return "001";
			case "misc. expense": return "001";
			case "moblie phones": return "001";
			case "monthly service 555-0100": return "001";
			case "moving": return "001";
			case "moving expenses": return "001";
			case "moving furniture": return "001";
			case "moving furniture to Bridge Rd.": return "001";
			case "mthly. rent for Feb.2000": return "001";
			case "music": return "001";
			case "name tags": return "001";
			case "napkins food": return "001";
			case "network administration": return "001";
			case "network adminstration": return "001";
			case "network services": return "001";
			case "newsfile order": return "001";
			case "newspaper": return "001";
			case "newspaper subscriptions": return "001";
			case "Northrup reception": return "001";
			case "Northup/Graff Party": return "001";
			case "Nov. rent": return "001";
			case "Oct. rent": return "001";
			case "online contribution set up": return "001";
			case "ood and beverage": return "001";
			case "ornaments": return "001";
			case "outside services": return "001";
			case "pager": return "001";
			case "paper and ink": return "001";
			case "parking": return "001";
			case "parking expenses": return "001";
			case "Parking Pass": return "001";
			case "parking permits": return "001";
			case "parking spots": return "001";
			case "parking tickets": return "001";
			case "parkingmoving": return "001";
			case "partial payment of invoice #5630": return "001";
			case "pens": return "001";
			case "phone": return "001";
			case "phone and computer": return "001";
			case "phone and postage": return "001";
			case "phone and shipping": return "001";
			case "phone bill": return "001";
			case "phone charges": return "001";
			case "phone equipment": return "001";
			case "phone network set-up": return "001";
			case "phone service": return "001";
			case "phone service-": return "001";
			case "phone service-1223": return "001";
			case "phone service-6191": return "001";
			case "phone services": return "001";
			case "phone supplies": return "001";
			case "phone-0103541441": return "001";
			case "phones": return "001";
			case "phoning": return "001";
			case "photo": return "001";
			case "photo shoot": return "001";
			case "photo supplies": return "001";
			case "photograper at Northup/Graff": return "001";
			case "photographer": return "001";
			case "photographic services": return "001";
			case "photographs": return "001";
			case "photography": return "001";
			case "photos": return "001";
			case "photos and supplies": return "001";
			case "pins": return "001";
			case "pizza": return "001";
			case "pizza for campaign meeting": return "001";
			case "planning": return "001";
			case "policy": return "001";
			case "Postage": return "001";
			case "postage and food": return "001";
			case "precancelled stamps": return "001";
			case "premium": return "001";
			case "preparation": return "001";
			case "Presidential dinner": return "001";
			case "President's Dinner": return "001";
			case "press conference": return "001";
			case "printer": return "001";
			case "printer and supplies": return "001";
			case "printer service": return "001";
			case "printer supplies": return "001";
			case "printiing": return "001";
			case "Printing": return "001";
			case "printing and mailing": return "001";
			case "printing and postage": return "001";
			case "printing cards": return "001";
			case "printing/mailing": return "001";
			case "prints": return "001";
			case "processing fee": return "001";
			case "production": return "001";
			case "Professional Services": return "001";
			case "publication": return "001";
			case "publication subscription": return "001";
			case "Publications": return "001";
			case "Reception": return "001";
			case "refreshments for Community Summit": return "001";
			case "registration": return "001";
			case "remainder of lease payments-Nov.22.": return "001";
			case "renewal": return "001";
			case "renewal application": return "001";
			case "renewal fee": return "001";
			case "rent": return "001";
			case "rent + security dep. in Martinsburg": return "001";
			case "rent A&C": return "001";
			case "rent and initial deposit": return "001";
			case "rent-A&C": return "001";
			case "rental": return "001";
			case "rental car": return "001";
			case "rental equipment": return "001";
			case "rental of equipment": return "001";
			case "rental space at county fair": return "001";
			case "rent-C": return "001";
			case "Republican Planning Conference": return "001";
			case "research": return "001";
			case "return of machine": return "001";
			case "room rental": return "001";
			case "run off for LA. 5th Congressional D": return "001";
			case "salaries for 2 mths.": return "001";
			case "salary": return "001";
			case "salary 6/19-6/30/02": return "001";
			case "salary for June": return "001";
			case "salary; 6/1-6/18/02": return "001";
			case "salary; May 6/01-6/18/02": return "001";
			case "Secret Santa Tournament": return "001";
			case "security": return "001";
			case "security deposit/ June rent": return "001";
			case "see credit card below": return "001";
			case "see credit card elow": return "001";
			case "Sept. rent": return "001";
			case "server fee": return "001";
			case "service": return "001";
			case "service call": return "001";
			case "service fees": return "001";
			case "services": return "001";
			case "shipping": return "001";
			case "shirts": return "001";
			case "shredder and supplies": return "001";
			case "sign": return "001";
			case "sign for headquarters": return "001";
			case "sign installation": return "001";
			case "sign on United Talent building": return "001";
			case "sign permit fee": return "001";
			case "sign removal": return "001";
			case "signage": return "001";
			case "signage take down": return "001";
			case "signs": return "001";
			case "software": return "001";
			case "software renewal": return "001";
			case "sound system": return "001";
			case "space at county fair": return "001";
			case "sponsor": return "001";
			case "staff function": return "001";
			case "stamps": return "001";
			case "State /held Income Tax": return "001";
			case "state tax withholding": return "001";
			case "state unemploy. taxes": return "001";
			case "State Unemployment": return "001";
			case "state unemployment tax": return "001";
			case "State Unemployment taxes": return "001";
			case "State W/hel Income Tax": return "001";
			case "State W/held Income Tax": return "001";
			case "State W/holding Income Tax": return "001";
			case "state w/holding taxes": return "001";
			case "State Withheld Income Tax": return "001";
			case "state witholding income tax": return "001";
			case "stationary": return "001";
			case "stickers": return "001";
			case "storage": return "001";
			case "storage rental": return "001";
			case "storage space": return "001";
			case "subscription": return "001";
			case "sundries": return "001";
			case "supplies phone": return "001";
			case "suppllies": return "001";
			case "table": return "001";
			case "tape stock": return "001";
			case "tax": return "001";
			case "tax payment": return "001";
			case "taxes": return "001";
			case "Taxes/Workers Compensation": return "001";
			case "taxes-State w/holding": return "001";
			case "technical support": return "001";
			case "technical support/sup. agreement": return "001";
			case "tee sign": return "001";
			case "teleconferences": return "001";
			case "teleconferencing": return "001";
			case "tenting": return "001";
			case "tickets": return "001";
			case "tickets parking booth space": return "001";
			case "tolls": return "001";
			case "tolls faxes": return "001";
			case "training": return "001";
			case "Tri-Pro Rental": return "001";
			case "t-shirts": return "001";
			case "TV Newsfile": return "001";
			case "TV newsfiles": return "001";
			case "uncashed check": return "001";
			case "unemployment compensation": return "001";
			case "unemployment compensation division": return "001";
			case "utilities": return "001";
			case "utility": return "001";
			case "utility for KC": return "001";
			case "vendor fee": return "001";
			case "Victory Reception": return "001";
			case "video": return "001";
			case "video production": return "001";
			case "videos": return "001";
			case "videos and editing": return "001";
			case "voided check": return "001";
			case "voided e-payment": return "001";
			case "volunteer bonus": return "001";
			case "volunteer expenses": return "001";
			case "W.C. premium": return "001";
			case "water & sewer": return "001";
			case "water and sewer": return "001";
			case "water bill": return "001";
			case "water bill- april/oct.": return "001";
			case "water bill- Apt. A": return "001";
			case "water bill- Apt. C": return "001";
			case "water bill-Apt. A": return "001";
			case "water bill-Apt. C final bill": return "001";
			case "water bill-apt.A": return "001";
			case "water bill-apt.C": return "001";
			case "web site": return "001";
			case "Website": return "001";
			case "Win Bonus": return "001";
			case "Withholding tax": return "001";
			case "Workers' Comp Deposit": return "001";
			case "workers comp.taxes": return "001";
			case "workers compensation": return "001";
			case "worker's compensation": return "001";
			case "Workers' Compensation": return "001";
			case "WV 2004 Victory": return "001";
			case "WV Business Registration Renewal Ap": return "001";
			case "WV Sate Income Tax w/held": return "001";
			case "WV State Income Tax w/held": return "001";
			case "WV State W/holding": return "001";
			case "WV W/held Income Tax": return "001";
			case "WV W/holding": return "001";
			case "WV w/holding tax": return "001";
			case "WV withholding": return "001";
			case "Yard signs": return "001";
			case "youth fair- purchase": return "001";

			// From here to the default, every case returns a code other than "001". A description
			// whose exact normalised text is not among these later groups ends up with "001",
			// whether or not it is listed above.
			case "gas and expenses": return "002";
			case "air travel": return "002";
			case "ait travel": return "002";
			case "Apt. A gas bill": return "002";
			case "Apt. C gas bill": return "002";
			case "cheney travel expenses": return "002";
			case "consultation and travel": return "002";
			case "final gas bill": return "002";
			case "food and fuel": return "002";
			case "food and gas": return "002";
			case "food and travel": return "002";
			case "food gas events": return "002";
			case "food gas supplies": return "002";
			case "foodgascopies misc.": return "002";
			case "fuel": return "002";
			case "fuel and supplies": return "002";
			case "gas": return "002";
			case "gas and copies": return "002";
			case "gas and food": return "002";
			case "gas and office supplies": return "002";
			case "gas and supplies": return "002";
			case "gas and suppllies": return "002";
			case "gas and travel": return "002";
			case "gas bill": return "002";
			case "gas food": return "002";
			case "gas food events": return "002";
			case "gas postage": return "002";
			case "hotel and food for convention": return "002";
			case "phone and travel expenses": return "002";
			case "postage and gas": return "002";
			case "postage; travel exp": return "002";
			case "supplies and gas": return "002";
			case "supplies; travel": return "002";
			case "train travel": return "002";
			case "transportation": return "002";
			case "travel": return "002";
			case "travel expenses": return "002";
			case "travel and food expenses": return "002";
			case "travel expense": return "002";
			case "Travel Expenses": return "002";
			case "travel food supplies": return "002";
			case "travel for J.Sample": return "002";
			case "travel material": return "002";
			case "travel;supplies;printing": return "002";
			case "mileage": return "002";

			// These entries return "002" like the group before them. The blank line only separates
			// them visually and has no effect on matching.
			case "2 parking spots": return "002";
			case "6 parking spots": return "002";
			case "accomadations and food": return "002";
			case "accommadation": return "002";
			case "accommadations": return "002";
			case "accommodations": return "002";
			case "accomodations": return "002";
			case "airline ticket": return "002";
			case "car care": return "002";
			case "car rental": return "002";
			case "car wash": return "002";

			// Cases from here on return "003" and higher. Each group is matched the same way: an
			// exact, case-sensitive comparison after the normalisation at the top of the method.
			case "breakfast & dinner fundraisers": return "003";
			case "campaign fundraising": return "003";
			case "fund raiser expense": return "003";
			case "Fundraising": return "003";
			case "fundraising letter": return "003";
			case "fundraising letter package": return "003";
			case "Graney Fundraiser": return "003";
			case "internet fundaraising consultant": return "003";
			case "internet fundraising": return "003";
			case "Music at fundraisers": return "003";
			case "Northrup fundraiser": return "003";
			case "refund of contribution": return "003";
			case "Refunds of Contributions": return "003";
			case "Solitication and Fundraising Expenses": return "003";
			case "W&J Fundraiser": return "003";

			case "ad": return "004";
			case "ad in Capitol HS program": return "004";
			case "ad in convention program": return "004";
			case "ad in GWHS program": return "004";
			case "ad in John Adams program": return "004";
			case "ad purchase": return "004";
			case "ads": return "004";
			case "Advertising Expenses": return "004";
			case "Print Ads": return "004";

			case "polling": return "005";
			case "Polling Expenses": return "005";
			case "professional polling": return "005";

			case "Campaign Materials": return "006";
			case "campaign signs": return "006";
			case "Campaign Literature": return "006";
			case "Galdarel T shirts": return "006";
			case "caps": return "006";
			case "Caps shirts buttons note pads": return "006";

			case "Campaign Event Expenses": return "007";
			case "Cheney event": return "007";
			case "dep. on event": return "007";
			case "event": return "007";
			case "luncheon event": return "007";
			case "Parkersburg event": return "007";

			case "transfer of campaign funds": return "008";
			case "Transfers": return "008";

			case "Loan Repayments": return "009";

			case "Am. Foreign Legion contribution": return "011";
			case "campaign contribution": return "011";
			case "contribution": return "011";
			case "contribution-Battleground 2006": return "011";
			case "Political Contributions": return "011";
				
			// Unmatched text gets "001" here. C# rejects duplicate case labels, so a new
			// description can be added only once. It must be written in its normalised form, with
			// no commas and no outer blanks, or no input can ever reach it.
			default: return "001";
			}
		}

		// # LAUNCH METHODS

		public static void Launch (object sender,EventArgs eventargs)
		{
			// The context comes from the sender, and the same sender becomes the panel's
			// formCreator below, so one object serves both roles.
			TrlCore_Context context = (TrlCore_Context) sender.GetContext ();
			ExtDesk_Panel_List panel = new TrlDesk_List_ExpenditureCategory (context);
			// The sender must be an ExtDesk_Form; the explicit cast throws InvalidCastException
			// for any other type.
			panel.formCreator = (ExtDesk_Form) sender;
			panel.LaunchAsMDIForm (true,null);
		}

		/// <summary>
		/// Moves every invoice from category intSourceId to intDestId with one SqlUpdate call. It
		/// depends on PrepareMerge having filled sqlinvoicefrom for the same source id; when that
		/// table is empty it returns before any transaction is opened. The update goes through a
		/// new invoice table object, so the rows loaded in sqlinvoicefrom are not used to build it.
		/// Example: ids 12 and 7 give the audit text "Move/Change Invoice Category Codes:12 to 7".
		/// </summary>
		public void Merge(int intSourceId,int intDestId)
		{
			string strDesc;
			ExtCore_SqlConn conn = null;
			strDesc = "Move/Change Invoice Category Codes:" + intSourceId.ToString () + " to " + intDestId.ToString ();
			TrlCore_SqlTable_Invoice sqlinvoiceto = new TrlCore_SqlTable_Invoice(context,true);
			if ( this.sqlinvoicefrom.dtable.Rows.Count == 0) return;
			sqlinvoiceto.BeginAuditTran (ref conn,0,0,strDesc);			
			// The value set on ExpenditureCategoryId is written, and AltWhere on the same field
			// selects rows by the old value. The update therefore sets the category to intDestId
			// wherever it currently equals intSourceId.
			sqlinvoiceto.ExpenditureCategoryId.Data = intDestId;
			sqlinvoiceto.AltWhere( sqlinvoiceto.ExpenditureCategoryId,"=",intSourceId);
			sqlinvoiceto.SqlUpdate(conn);
			// The commit is not in a finally block, so an exception from SqlUpdate leaves
			// CommitAuditTran unreached.
			sqlinvoiceto.CommitAuditTran (ref conn);
		}

		/// <summary>
		/// Fills in a federal category for every included category that has none, using
		/// Fix_GaldarelCode on its description. All federal categories are loaded once up front, so
		/// each row resolves with Find_ByFECCode and no extra query. Rows already carrying a
		/// non-zero federal id are never overwritten.
		/// </summary>
		public void OnClick_FixGaldarelExpCodes (object sender,EventArgs evArgs)
		{
			ExtCore_SqlConn conn = null;
			TrlCore_SqlTable_ExpenditureCategoryFEC sqlexpcatfec = new TrlCore_SqlTable_ExpenditureCategoryFEC (context);
			// All FEC rows are loaded once, with a null connection and before the audit
			// transaction begins. Find_ByFECCode then searches this in-memory set for each
			// category.
			sqlexpcatfec.SelectAll ();
			sqlexpcatfec.SqlLoad (null);
			// The progress bar counts every loaded row, not only included ones, because
			// ProgressStep runs before the include and FEC id checks.
			base.ProgressOpen (this.sqlexpenditurecategory.dtable.Rows.Count);
			try
			{
				// Unlike Merge and the CA load, which pass 0, this transaction is opened with the
				// table's TableId. Every SqlUpdate in the loop runs on its conn.
				this.sqlexpenditurecategory.BeginAuditTran (ref conn,this.sqlexpenditurecategory.TableId,0,"Assign FEC Categories");
				// Walks dtable by raw row index, not through the view that GetDataThruView uses in
				// the drag handlers. Only the Include flag and the FEC id decide which rows
				// change.
				for (int i=0; i < this.sqlexpenditurecategory.dtable.Rows.Count; i++)
				{
					this.sqlexpenditurecategory.GetData (i);
					this.ProgressStep ();
					if ( this.ProgressCancel )
					{
						// Cancelling only leaves the loop. CommitAuditTran below still runs, so
						// rows updated before the cancel are kept.
						break;
					}
					if (! this.sqlexpenditurecategory.RowIncluded) continue;
					if ( this.sqlexpenditurecategory.FECExpenditureCategoryId.Data != 0 ) continue;
					// Example: an included row with FEC id 0 and description "travel, " trims to
					// "travel,", loses the comma and yields "002" for the lookup.
					string strCode = Fix_GaldarelCode (this.sqlexpenditurecategory.ExpenditureCategoryDescription.Text);
					// Whatever code Fix_GaldarelCode returns, the three values copied below come
					// from the row Find_ByFECCode positioned on.
					sqlexpcatfec.Find_ByFECCode (strCode);
					this.sqlexpenditurecategory.FECExpenditureCategoryId.Data = sqlexpcatfec.FecExpenditureCategoryId.Data;
					this.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text = sqlexpcatfec.FecExpenditureCategoryCode.Text;
					this.sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text = sqlexpcatfec.FecExpenditureCategoryDescript.Text;
					// The update is keyed by this row's ExpenditureCategoryId, and the FEC id,
					// code and description set just above are the changed values.
					this.sqlexpenditurecategory.SqlUpdate (conn,(long) this.sqlexpenditurecategory.ExpenditureCategoryId.Data);
					// SetData follows the database write and pairs with GetData(i) at the top of
					// the loop, so the in-memory row carries the same three values.
					this.sqlexpenditurecategory.SetData ();					
				}
				this.sqlexpenditurecategory.CommitAuditTran (ref conn);
			}
			finally
			{
				// The finally block closes the progress display even on an exception. The commit
				// and the completion message sit outside it, so an exception skips both.
				this.ProgressClose ();
			}
			MessageBox.Show ("Update complete");
		}
				
		public void OnClick_SetFECExpenseCategory (object sender,EventArgs evArgs)
		{
			// With no rows in the view there is nothing to assign, so an error is shown and no
			// dialog opens.
			if ( this.sqlexpenditurecategory.ViewRowCount == 0 )
			{
				TrlCore_Util.DisplayEmptyExpenseCategoryListError (context);
				return;
			}
			TrlDesk_Compact_SetFECExpenseCategory panel = new TrlDesk_Compact_SetFECExpenseCategory (context,this.formContainer);
			// The dialog receives sqlexpenditurecategory itself, the table this grid is showing,
			// including its Include flags as currently set.
			panel.sqlexpensecategory = this.sqlexpenditurecategory;
			panel.LaunchAsModalDialog ();
			panel.FreeResources ();
		}

		public void OnClickLoadExpenseCategoriesCA (object sender,EventArgs evArgs)
		{
			DialogResult result;
			ExtCore_SqlConn conn = null;
			// Button2, which is Cancel, is the default button, so pressing Enter declines the
			// load.
			result = MessageBox.Show ("Would you like to Load the CA expense categories?","Load - CA - Expense Categories",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
			if ( result == DialogResult.Cancel ) return;
			// A separate table object is used, so the list's own sqlexpenditurecategory is
			// untouched. Six columns are selected before Load_CA runs on the transaction's
			// connection.
			TrlCore_SqlTable_ExpenditureCategory sqlstateexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.FECExpenditureCategoryId);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.ExpenditureCategoryDescription);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.ExpenditureCategoryFECCode);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.ExpenditureCategoryFECDescription);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.ExpenditureCategoryId);
			sqlstateexpenditurecategory.SelectColumn(sqlstateexpenditurecategory.ExpenditureCategoryStateCode);
			sqlstateexpenditurecategory.BeginAuditTran (ref conn,0,0,"Loading CA Expense Categories");
			sqlstateexpenditurecategory.Load_CA(conn);
			// The commit and the completion message are reached only if Load_CA returns normally.
			sqlstateexpenditurecategory.CommitAuditTran (ref conn);
			MessageBox.Show ("Completed loading CA expense categories.");
		}
				
		public void OnDragDrop (object sender,DragEventArgs drageventargs)
		{
			int intSourceId;
			int intDestId;
			// Processing is a global busy flag: a drop that arrives while it is set is ignored.
			// The outer finally clears it on every exit path, including the early returns inside.
			if ( context.global.Processing ) return;
			context.global.Processing = true;
			try
			{
				// Only the primary database is changed; a drop on a list loaded from any other
				// database shows a message and writes nothing.
				if ( this.sqltable.sqldatabase != context.global.sqldatabasePrimary )
				{
					MessageBox.Show ("Drag-Drop operations not supported on external databases -- they are read-only.");				
					return;					
				}
				ExtDesk_DataGridView datagridview = this.DataGridUnit.datagridview;
				DataGridView.HitTestInfo hitTestInfo;
				// DragEventArgs X and Y are screen coordinates, so they are converted to the
				// grid's client coordinates before hit-testing.
				System.Drawing.Point clientPoint = datagridview.PointToClient(new System.Drawing.Point(drageventargs.X,drageventargs.Y));
				hitTestInfo = datagridview.HitTest(clientPoint.X, clientPoint.Y);
				// A drop on the column header or on empty grid space has RowIndex -1 and is
				// ignored.
				if (hitTestInfo.RowIndex < 0) return;
				// Positions the table on the record shown at the drop row, so
				// ExpenditureCategoryId then holds the target id.
				this.sqlexpenditurecategory.GetDataThruView (hitTestInfo.RowIndex);
				intDestId = this.sqlexpenditurecategory.ExpenditureCategoryId.Data;
				// The source id is the value zzzOnMouseDown stored in DragSourceObject when the
				// press started the drag. Dropping a row onto itself returns with nothing changed.
				intSourceId = (int) this.DataGridUnit.DragSourceObject;
				if ( intDestId == intSourceId ) return;
				datagridview.UseWaitCursor = true;
				// DoEvents lets the wait cursor appear before the confirmation and the database
				// work. Disabling the grid keeps it from taking input during that time.
				ExtCore_Application.DoEvents (this.context);
				this.DataGridUnit.Enabled = false;
				DialogResult result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel_DefaultOK("This will change invoice categories " +
					"\nand may result in reporting errors. " +
					"\n\n" +
					"Category ID: " + intSourceId.ToString() + 
					" will be changed on invoices to " +
					"Category ID: " + intDestId.ToString() + 
					"\n\n" +
					"To continue to change category, click OK");
				// Any answer other than OK re-enables the grid and returns without touching
				// invoices.
				if ( result != DialogResult.OK )
				{
					this.DataGridUnit.Enabled = true;
					return;					
				}
				try
				{
					// Example: dragging category 12 onto category 7 loads the invoices that carry
					// 12. If there are none, nothing is written; otherwise Merge sets them to 7.
					// The inner finally re-enables the grid and clears the wait cursor in both
					// cases.
					PrepareMerge (intSourceId,intDestId);
					if ( this.sqlinvoicefrom.dtable.Rows.Count == 0 ) 	return;
					Merge(intSourceId,intDestId);
				}
				finally
				{
					this.DataGridUnit.Enabled = true;
					datagridview.UseWaitCursor = false;
				}		
			}
			finally
			{
				context.global.Processing = false;
			}		
		}
		
		public void OnDragOver (object sender,DragEventArgs drageventargs)
		{
			// The effect is Move at every position over the grid. WinForms raises DragDrop only
			// when the last effect is not None, so this is what lets OnDragDrop run.
			drageventargs.Effect = DragDropEffects.Move;
		}
		
		/// <summary>
		/// Records where a drag may start and which category is being dragged; presses that must
		/// not start a drag clear both. The rectangle is DragSize centred on the press point: with
		/// a 4 by 4 DragSize, a press at (100,50) gives a rectangle at (98,48) of size 4 by 4.
		/// </summary>
		public void zzzOnMouseDown (object sender,MouseEventArgs mouseeventargs)
		{
			DataGridViewColumn dataGridViewColumn;
			Size dragSize = context.global.SystemInformation.DragSize;
			ExtDesk_DataGridView datagridview = this.DataGridUnit.datagridview;
			DataGridView.HitTestInfo hitTestInfo;
			hitTestInfo = datagridview.HitTest(mouseeventargs.X, mouseeventargs.Y);
			// RowIndex -1 means the press landed on the column header or outside any row.
			if ( hitTestInfo.RowIndex == -1 )
			{
				this.DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
				this.DataGridUnit.DragSourceObject = null;
				return;
			}
			// With ColumnIndex -1 and row resizing switched off, the press is on a row header and
			// falls through, so a drag can start from there.
			if (hitTestInfo.ColumnIndex == -1 )
			{
				// user clicked above first row (grouping transition)
				if ( datagridview.AllowUserToResizeRows ) // grouping
				{
					this.DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
					this.DataGridUnit.DragSourceObject = null;
					return;
				}
			}
			// A press on a link, button or check-box column clears the drag state, so a drag never
			// starts from those columns.
			if ( hitTestInfo.ColumnIndex >= 0 )
			{
				dataGridViewColumn = datagridview.Columns [hitTestInfo.ColumnIndex];
				if ( dataGridViewColumn is ExtDesk_DataGridViewLinkColumn ||
					dataGridViewColumn is ExtDesk_DataGridViewButtonColumn ||
					dataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn)
				{
					this.DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
					this.DataGridUnit.DragSourceObject = null;
					return;					
				}
			}
			this.DataGridUnit.rectangleDragFromMouseDown = new Rectangle(
				new Point(
					mouseeventargs.X - (dragSize.Width / 2),
					mouseeventargs.Y - (dragSize.Height / 2)),
				dragSize
				);
			// The dragged category's id is read through the view at the pressed row and stored on
			// both the grid unit and globalDesk. The row and column indexes are kept alongside it.
			this.sqlexpenditurecategory.GetDataThruView(hitTestInfo.RowIndex);
			this.DataGridUnit.DragSourceObject = this.sqlexpenditurecategory.ExpenditureCategoryId.Data;
			this.globalDesk.DragSourceObject = this.DataGridUnit.DragSourceObject;
			this.DataGridUnit.DragSourceRowIndex = hitTestInfo.RowIndex;
			this.DataGridUnit.DragSourceColIndex = hitTestInfo.ColumnIndex;
		}
		
		public void OnMouseMove (object sender,MouseEventArgs mouseeventargs)
		{
			// A drag starts only while the left button is held and the rectangle is armed.
			// DoDragDrop is called while the pointer is still inside that rectangle, offering Move
			// or Copy with the category id as the data.
			if (mouseeventargs.Button == MouseButtons.Left) 
			{
				ExtDesk_DataGridView datagridview;
				Rectangle rectangle = this.DataGridUnit.rectangleDragFromMouseDown;
				if (rectangle != Rectangle.Empty && rectangle.Contains(mouseeventargs.X, mouseeventargs.Y)) 
				{
					datagridview = this.DataGridUnit.datagridview;
					datagridview.DoDragDrop (this.DataGridUnit.DragSourceObject,DragDropEffects.Move | DragDropEffects.Copy);          
				}
				
			}
		}
		
		/// <summary>
		/// Releasing the button disarms the rectangle, so later mouse moves cannot start a drag
		/// without a new press.
		/// </summary>
		public void zzzOnMouseUp (object sender,MouseEventArgs mouseeventargs)
		{
			this.DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;					
		}
		
		protected override void PrepareControls (ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			// called from Prepare when all other work done
			this.SetWindowTitle ("Expenditure Categories");
		}

		/// <summary>
		/// Wires the whole drag sequence into the grid: press arms, move starts, release disarms,
		/// and DragOver and DragDrop handle the target. AllowDrop must be true, or the grid raises
		/// no DragOver or DragDrop events.
		/// </summary>
		public override void PrepareGrid ()
		{
			this.DataGridUnit.RegisterMouseDown (new MouseEventHandler (this.zzzOnMouseDown));
			this.DataGridUnit.RegisterMouseMove (new MouseEventHandler (this.OnMouseMove));
			this.DataGridUnit.RegisterMouseUp (new MouseEventHandler (this.zzzOnMouseUp));
			this.DataGridUnit.datagridview.AllowDrop = true;
			this.DataGridUnit.RegisterDragOver (new DragEventHandler (this.OnDragOver));
			this.DataGridUnit.RegisterDragDrop (new DragEventHandler (this.OnDragDrop));
		}

		public override void PrepareMenu_Edit (ExtDesk_ToolStripDropDownButton menuedit,ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			// called from Prepare when all other work done
		}

		/// <summary>
		/// Both FEC actions are always on the File menu. The CA loader goes on the internal submenu
		/// and only in developer mode.
		/// </summary>
		public override void PrepareMenu_File (ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add ("Set Included FEC Expense Category",new EventHandler (OnClick_SetFECExpenseCategory));
			menufile.Add ("Set All Blank FEC Expense Categories",new EventHandler (OnClick_FixGaldarelExpCodes));
			if ( context.global.Developer ) menufileinternalsi.Add ("[Internal] Load CA Expense Categories...",new EventHandler (this.OnClickLoadExpenseCategoriesCA));
		}
		
		/// <summary>
		/// Both reads share parameter p1, which holds intSourceId, and one Send call sends them
		/// together. This fills sqlexpenditurecategoryfrom with the source category and
		/// sqlinvoicefrom with its invoices. OnDragDrop and Merge rely on this running first for
		/// the same source id.
		/// </summary>
		public void PrepareMerge(int intSourceId,int intDestId)
		{	
			ExtCore_SqlGroupRead sqlgroup = new ExtCore_SqlGroupRead(this.context);
			ExtCore_SqlParm p1;
			p1 = sqlgroup.AddParm_Integer (intSourceId);
			sqlgroup.Read(this.sqlexpenditurecategoryfrom,this.sqlexpenditurecategoryfrom.SelectID_New (p1));
			sqlgroup.Read(this.sqlinvoicefrom,this.sqlinvoicefrom.SelectExpenseCategoryID (p1));
			sqlgroup.Send (null);
		}
		
		/// <summary>
		/// The columns are rebuilt from scratch on each call. The Include, ID and description
		/// columns always appear. The FEC, use-count and state columns appear only when ApplMode
		/// equals one of the two values tested below. Every field bound here must also be selected
		/// in SetSqlSelect.
		/// </summary>
		public override void SetHeading ()
		{
			base.DeleteAllColumns ();
			this.CreateIncludeColumn ();
			this.CreateLinkColumn (sqlexpenditurecategory.ExpenditureCategoryId,"ID",40);
			this.CreateTextBoxColumn (sqlexpenditurecategory.ExpenditureCategoryDescription,"User Description",300);
			if ( context.global.Developer ) this.RegisterTextChanged ();

			if ( context.global.ApplMode == 43957 
			    || context.global.ApplMode == 44182 )
			{
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryId,"FEC Category ID",50);
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryCode,"FEC Category Code",80);
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryDescript,"FEC Expenditure Description",300);
				this.CreateTextBoxColumn (sqlexpenditurecategory.InvoiceCount,"Use Count",30);
				this.CreateTextBoxColumn (sqlexpenditurecategory.ExpenditureCategoryStateCode,"State Category Code",5);

				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.sqlstate.StateName,"State",80);
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.StateExpenditureCategoryId,"State Expenditure Category ID",50);
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.ExpenditureCode,"State Expenditure Category Code",50);
				this.CreateTextBoxColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.Description,"State Expenditure Description",250);
			}
			if ( context.global.Developer ) this.RegisterTextChanged ();
		}
				
		/// <summary>
		/// Sets the column list the base list loads. Include is selected through sqltable, the same
		/// object as sqlexpenditurecategory. The fix-up action needs the description and FEC id
		/// from the loaded rows and writes the FEC id, code and description back, so those columns
		/// must stay in this list.
		/// </summary>
		public override void SetSqlSelect ()
		{
			SelectClear ();
			SelectColumn (sqltable.Include);
			SelectColumn (sqlexpenditurecategory.ExpenditureCategoryId);
			SelectColumn (sqlexpenditurecategory.ExpenditureCategoryDescription);
			SelectColumn (sqlexpenditurecategory.FECExpenditureCategoryId);
			SelectColumn (sqlexpenditurecategory.StateExpenditureCategoryId);
			SelectColumn (sqlexpenditurecategory.ExpenditureCategoryFECDescription);
			SelectColumn (sqlexpenditurecategory.ExpenditureCategoryFECCode);
			SelectColumn (sqlexpenditurecategory.ExpenditureCategoryStateCode);
			SelectColumn (sqlexpenditurecategory.InvoiceCount);
			// These fields come through the main table's sqlexpenditurecategoryfec and
			// sqlstateexpenditurecategory sub-tables, and they are the same fields SetHeading
			// binds to its FEC and state columns.
			SelectColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryId);
			SelectColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryDescript);
			SelectColumn (sqlexpenditurecategory.sqlexpenditurecategoryfec.FecExpenditureCategoryCode);
			SelectColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.StateExpenditureCategoryId);
			SelectColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.Description);
			SelectColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.ExpenditureCode);
			SelectColumn (sqlexpenditurecategory.sqlstateexpenditurecategory.sqlstate.StateName);
		}		
	}
}
