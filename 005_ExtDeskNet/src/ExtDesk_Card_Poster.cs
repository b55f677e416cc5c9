/*
 * Builds a card for placing classified ads: the user ticks cities in a checkbox tree, picks a
 * category, and gets one embedded browser tab per chosen city, opened at the posting address for
 * that city and category. PrepareControls builds the UI in a fixed order. It first fetches the
 * public IP for the window title, then creates the "Select Cities" tab, whose tree Build_CityList
 * fills through AddCity, then the form columns, with the category list filled by
 * PrepareControls_LoadCategories. AddCity nests consecutive entries that share a city code under
 * one parent node tracked in TreeNodeLast, so call order decides the tree shape. Clicking a node
 * copies its check state to every descendant, and the post button walks the tree, handing each
 * checked leaf's address to OnClick_PostAds_AddTab. Scrap_Keyword is a separate helper that GETs
 * or POSTs to a URL and returns the reply text.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
namespace ExtDeskNet
{
	/// <summary>
	/// Uses members of the base card, such as ctlTabControl, CreateTabPage, OpenLayout,
	/// CloseLayout, Width, Height and context, to hold the tabs and lay out its controls.
	/// </summary>
	public class ExtDesk_Card_Poster : ExtDesk_Form_Card
	{
		// ------- fields ------

		public ExtDesk_TabPage CurrentTabPage;
		/// <summary>
		/// Starts at 1 in the constructor, and AddCity adds one on every call, whether the entry
		/// becomes a group or a child. Build_CityList makes 456 calls, so the value ends at 457.
		/// </summary>
		public int TabPageIndex;
		/// <summary>
		/// The most recent top-level (group) node created by AddCity. Its TagAlternate holds that
		/// group's city code, which is compared with the next entry's code. Children added under it
		/// never replace it.
		/// </summary>
		public ExtDesk_TreeNode TreeNodeLast;
		public ExtDesk_CheckBox ctlAutoSave;
		public ExtDesk_TextBox ctlBody;
		/// <summary>
		/// Category list. The code of its selected item becomes the category part of every posting
		/// address, and a SelectedIndex of -1 stops OnClick_PostAds before any tab opens.
		/// </summary>
		public ExtDesk_ComboBox ctlCats;
		public ExtDesk_TextBox ctlEmail;
		public ExtDesk_TextBox ctlLocation;
		public ExtDesk_TextBox ctlTitle;
		/// <summary>
		/// Reassigned by every OnClick_PostAds_AddTab call, so it refers only to the toolstrip of
		/// the most recently opened tab.
		/// </summary>
		public ExtDesk_ToolStrip ctlToolStrip;
		public ExtDesk_ToolStripPanel ctlToolStripPanel;
		/// <summary>
		/// Checkbox tree built by PrepareControls_Treeview. Top-level nodes are cities, child nodes
		/// are sub-areas, and each node's Tag is the ExtCore_Tuple created for it in AddCity.
		/// </summary>
		public ExtDesk_TreeView ctlTreeCity;
		/// <summary>
		/// Like ctlToolStrip, this is reassigned for each new tab and holds only the latest browser
		/// control.
		/// </summary>
		public ExtDesk_WebBrowser ctlWebPage;

		/// <summary>
		/// Sets the card's window identity, title and visible standard buttons (menu bar and tab
		/// control on; Cancel is the only action button shown), then hands the parent form to the
		/// base through TakeControl(frmPar, null, 0). No controls are created here; they come from
		/// PrepareControls.
		/// </summary>
		public ExtDesk_Card_Poster(ExtCore_Context context, ExtDesk_Form frmPar)
			: base(context)
		{
			TabPageIndex = 1;
			WindowId = 52121;
			WindowPreferenceVersion = 1;
			Text = "Poster";
			ShowMenuBar = true;
			IncludeTabControl = true;
			ShowApplyButton = false;
			ShowCancelButton = true;
			ShowCreateButton = false;
			ShowDeleteButton = false;
			ShowPrintButton = false;
			ShowUpdateButton = false;
			TakeControl(frmPar, null, 0);
		}

		/// <summary>
		/// Overload for a plain city entry. It passes an empty sub-code, so a node made this way
		/// adds nothing after the category when OnClick_PostAds_Node builds its address.
		/// </summary>
		public void AddCity(string strCityPage, string strCityCode, bool flgChecked)
		{
			AddCity(strCityPage, strCityCode, "", flgChecked);
		}

		/// <summary>
		/// Adds one node to the city tree, either as a child of the last group or as a new group.
		/// Whether the entry becomes a child depends only on the previous group's code, never on
		/// any earlier group.
		/// </summary>
		public void AddCity(string strCityPage, string strCityCode, string strCitySubCode, bool flgChecked)
		{
			// Packs the page name, city code, sub-code and check flag into the node's tag. The
			// posting methods read these back as String1 (tab title), String2 (city code) and
			// String3 (sub-code).
			ExtCore_Tuple obj_Tuple = new ExtCore_Tuple(context, strCityPage, strCityCode, strCitySubCode, flgChecked);
			// Only the last group is compared, so entries with the same code must be adjacent. For
			// example, "chicago" with "/chi" creates a group, and the six "/chi" entries right
			// after it become its children. "chico" with "/chc" then fails the test and starts a
			// new group. The null check handles the first call, when no group exists yet.
			if (TreeNodeLast != null && strCityCode == (string)TreeNodeLast.TagAlternate)
			{
				// The returned child is not stored, so TreeNodeLast stays on the group. Later
				// same-code entries therefore attach beside this one, not beneath it.
				TreeNodeLast.Create(strCityPage, obj_Tuple);
			}
			else
			{
				// The new group becomes the reference for the next call's comparison.
				TreeNodeLast = ctlTreeCity.CreateGroup(strCityPage, obj_Tuple);
				// Only group nodes get OriginalCheckedValue; children created above never receive
				// it.
				TreeNodeLast.OriginalCheckedValue = flgChecked;
				// Stored so the next AddCity call can tell whether its entry belongs under this
				// group.
				TreeNodeLast.TagAlternate = strCityCode;
			}
			// Incremented after either branch, so the count includes child entries.
			TabPageIndex++;
		}

		/// <summary>
		/// Fills the city tree in one pass. The order of calls matters because AddCity groups by
		/// adjacency. The calls run alphabetically by display name, and sub-area entries, the ones
		/// with a third argument, sit directly after the entry whose code they share. Only
		/// "minneapolis / st paul" is passed true, which matches the "/min" default in the posting
		/// methods and the "Minneapolis,MN" location text.
		/// </summary>
		public void Build_CityList()
		{
			AddCity("aberdeen", "/abz", false);
			AddCity("abilene", "/abi", false);
			AddCity("adelaide", "/adl", false);
			AddCity("ahmedabad", "/amd", false);
			AddCity("akron / canton", "/cak", false);
			AddCity("alaska", "/anc", false);
			AddCity("albany", "/alb", false);
			AddCity("albuquerque", "/abq", false);
			AddCity("altoona-johnstown", "/aoo", false);
			AddCity("amarillo", "/ama", false);
			AddCity("ames, IA", "/ame", false);
			AddCity("amsterdam", "/ams", false);
			AddCity("ann arbor", "/aaa", false);
			AddCity("appleton-oshkosh-FDL", "/app", false);
			AddCity("asheville", "/ash", false);
			AddCity("athens, GA", "/ahn", false);
			AddCity("athens, OH", "/ohu", false);
			AddCity("atlanta", "/atl", false);
			AddCity("auburn", "/aub", false);
			AddCity("auckland, NZ", "/akl", false);
			AddCity("augusta", "/aug", false);
			AddCity("austin", "/aus", false);
			AddCity("baja california sur", "/bcs", false);
			AddCity("bakersfield", "/bak", false);
			AddCity("baltimore", "/bal", false);
			AddCity("bangalore", "/bng", false);
			AddCity("bangladesh", "/bgl", false);
			AddCity("barcelona", "/bar", false);
			AddCity("barrie", "/brr", false);
			AddCity("baton rouge", "/btr", false);
			AddCity("beaumont / port arthur", "/bpt", false);
			AddCity("beijing", "/pek", false);
			AddCity("beirut, lebanon", "/bey", false);
			AddCity("belfast", "/blf", false);
			AddCity("belgium", "/bru", false);
			AddCity("bellingham", "/bli", false);
			AddCity("bend", "/bnd", false);
			AddCity("berlin", "/ber", false);
			AddCity("binghamton", "/bgm", false);
			AddCity("birmingham", "/bhx", false);
			AddCity("birmingham, AL", "/bhm", false);
			AddCity("blacksburg", "/vpi", false);
			AddCity("bloomington", "/bmg", false);
			AddCity("bloomington-normal", "/bln", false);
			AddCity("boise", "/boi", false);
			AddCity("bologna", "/blq", false);
			AddCity("boone", "/bnc", false);
			AddCity("bordeaux", "/bod", false);
			AddCity("boston", "/bos", false);
			AddCity("boulder", "/bou", false);
			AddCity("bowling green", "/blg", false);
			AddCity("brighton", "/bri", false);
			AddCity("brisbane", "/bne", false);
			AddCity("bristol", "/brs", false);
			AddCity("brownsville", "/bro", false);
			AddCity("budapest", "/bud", false);
			AddCity("buenos aires", "/bue", false);
			AddCity("buffalo", "/buf", false);
			AddCity("calgary", "/clg", false);
			AddCity("cambridge, UK", "/cam", false);
			AddCity("cape cod / islands", "/cap", false);
			AddCity("cape town", "/cpt", false);
			AddCity("carbondale", "/cbd", false);
			AddCity("cardiff / wales", "/cym", false);
			AddCity("caribbean islands", "/crb", false);
			AddCity("catskills", "/cat", false);
			AddCity("cedar rapids", "/ced", false);
			AddCity("central NJ", "/cnj", false);
			AddCity("central michigan", "/cmu", false);
			AddCity("champaign urbana", "/chm", false);
			AddCity("charleston, SC", "/chs", false);
			AddCity("charleston, WV", "/crw", false);
			AddCity("charlotte", "/cha", false);
			AddCity("charlottesville", "/uva", false);
			AddCity("chattanooga", "/cht", false);
			AddCity("chautauqua", "/chq", false);
			AddCity("chennai (madras)", "/che", false);
			// "chicago" opens the "/chi" group. Each of the next six calls carries the same code
			// plus its own sub-code, so all of them become children of this node. Moving one of
			// them below "chico" would make it a separate top-level group instead.
			AddCity("chicago", "/chi", false);
			AddCity("city of chicago", "/chi", "/chc", false);
			AddCity("north chicagoland", "/chi", "/nch", false);
			AddCity("west chicagoland", "/chi", "/wcl", false);
			AddCity("south chicagoland", "/chi", "/sox", false);
			AddCity("northwest indiana", "/chi", "/nwi", false);
			AddCity("northwest suburbs", "/chi", "/nwc", false);
			// "/chc" differs from "/chi", so this entry ends the Chicago group and becomes its own
			// group, even though its code equals the sub-code of "city of chicago".
			AddCity("chico", "/chc", false);
			AddCity("chile", "/scl", false);
			AddCity("christchurch", "/chr", false);
			AddCity("cincinnati, OH", "/cin", false);
			AddCity("cleveland", "/cle", false);
			AddCity("college station", "/cst", false);
			AddCity("cologne", "/cgn", false);
			AddCity("colombia", "/bog", false);
			AddCity("colorado springs", "/cos", false);
			AddCity("columbia / jeff city", "/cou", false);
			AddCity("columbia, SC", "/cae", false);
			AddCity("columbus", "/col", false);
			AddCity("columbus, GA", "/csg", false);
			AddCity("copenhagen", "/cop", false);
			AddCity("corpus christi", "/crp", false);
			AddCity("corvallis/albany", "/crv", false);
			AddCity("costa rica", "/cri", false);
			AddCity("dallas / fort worth", "/dal", false);
			AddCity("danville", "/dnv", false);
			AddCity("dayton", "/day", false);
			AddCity("daytona beach", "/dab", false);
			AddCity("delaware", "/dlw", false);
			AddCity("delhi", "/del", false);
			AddCity("denver", "/den", false);
			AddCity("des moines", "/dsm", false);
			AddCity("detroit metro", "/det", false);
			AddCity("devon & cornwall", "/dvc", false);
			AddCity("dubai, UAE", "/uae", false);
			AddCity("dublin", "/dub", false);
			AddCity("dubuque", "/dbq", false);
			AddCity("duluth / superior", "/dlh", false);
			AddCity("durban", "/dur", false);
			AddCity("dusseldorf", "/dus", false);
			AddCity("east anglia", "/nwh", false);
			AddCity("east idaho", "/eid", false);
			AddCity("east midlands", "/eml", false);
			AddCity("east oregon", "/eor", false);
			AddCity("eastern CT", "/nlo", false);
			AddCity("eastern NC", "/enc", false);
			AddCity("eastern shore", "/esh", false);
			AddCity("eau claire", "/eau", false);
			AddCity("edinburgh", "/edi", false);
			AddCity("edmonton", "/edm", false);
			AddCity("egypt", "/cai", false);
			AddCity("el paso", "/elp", false);
			AddCity("elmira-corning", "/elm", false);
			AddCity("erie, PA", "/eri", false);
			AddCity("eugene", "/eug", false);
			AddCity("evansville", "/evv", false);
			AddCity("fargo / moorhead", "/far", false);
			AddCity("fayetteville", "/fay", false);
			AddCity("fayetteville, AR", "/fyv", false);
			AddCity("finland", "/hel", false);
			AddCity("flagstaff / sedona", "/flg", false);
			AddCity("flint", "/fnt", false);
			AddCity("florence / tuscany", "/flr", false);
			AddCity("florida keys", "/key", false);
			AddCity("fort collins / north CO", "/ftc", false);
			AddCity("fort lauderdale", "/fll", false);
			AddCity("fort smith, AR", "/fsm", false);
			AddCity("fort wayne", "/fwa", false);
			AddCity("frankfurt", "/fra", false);
			AddCity("fresno", "/fre", false);
			AddCity("ft myers / SW florida", "/fmy", false);
			AddCity("gainesville", "/gnv", false);
			AddCity("geneva", "/gva", false);
			AddCity("glasgow", "/gla", false);
			AddCity("goa", "/goa", false);
			AddCity("gold country", "/gld", false);
			AddCity("grand island", "/gil", false);
			AddCity("grand rapids", "/grr", false);
			AddCity("greece", "/ath", false);
			AddCity("green bay", "/grb", false);
			AddCity("greensboro", "/gbo", false);
			AddCity("greenville / upstate", "/gsp", false);
			AddCity("guadalajara", "/gua", false);
			AddCity("guam-micronesia", "/gum", false);
			AddCity("guanajuato", "/bjx", false);
			AddCity("guangzhou", "/can", false);
			AddCity("gulfport / biloxi", "/gpt", false);
			AddCity("haifa", "/hfa", false);
			AddCity("halifax", "/hfx", false);
			AddCity("hamburg", "/ham", false);
			AddCity("hamilton-burlington", "/hml", false);
			AddCity("hampshire", "/sou", false);
			AddCity("hampton roads", "/nfk", false);
			AddCity("hannover", "/haj", false);
			AddCity("harrisburg", "/hrs", false);
			AddCity("harrisonburg", "/shd", false);
			AddCity("hartford", "/htf", false);
			AddCity("hattiesburg", "/usm", false);
			AddCity("hawaii", "/hnl", false);
			AddCity("hilton head", "/hhi", false);
			AddCity("hong kong", "/hkg", false);
			AddCity("houston", "/hou", false);
			AddCity("hudson valley", "/hud", false);
			AddCity("humboldt county", "/hmb", false);
			AddCity("huntington-ashland", "/hts", false);
			AddCity("huntsville", "/hsv", false);
			AddCity("hyderabad", "/hyd", false);
			AddCity("indianapolis", "/ind", false);
			AddCity("indonesia", "/jkt", false);
			AddCity("inland empire", "/inl", false);
			AddCity("iowa city", "/iac", false);
			AddCity("ithaca", "/ith", false);
			AddCity("jackson, MI", "/jxn", false);
			AddCity("jackson, MS", "/jan", false);
			AddCity("jacksonville", "/jax", false);
			AddCity("jerusalem", "/jrs", false);
			AddCity("johannesburg", "/jnb", false);
			AddCity("jonesboro", "/jbr", false);
			AddCity("joplin", "/jln", false);
			AddCity("kalamazoo", "/kzo", false);
			AddCity("kamloops", "/kml", false);
			AddCity("kansas city, MO", "/ksc", false);
			AddCity("kelowna", "/kel", false);
			AddCity("kennewick-pasco-richland", "/kpr", false);
			AddCity("kerala", "/cok", false);
			AddCity("killeen / temple / ft hood", "/grk", false);
			AddCity("kingston, ON", "/kng", false);
			AddCity("kitchener-waterloo-cambridge", "/kch", false);
			AddCity("knoxville", "/knx", false);
			AddCity("kolkata (calcutta)", "/kol", false);
			AddCity("la crosse", "/lse", false);
			AddCity("lafayette", "/lft", false);
			AddCity("lafayette / west lafayette", "/laf", false);
			AddCity("lake charles", "/lkc", false);
			AddCity("lakeland", "/lal", false);
			AddCity("lancaster, PA", "/lns", false);
			AddCity("lansing", "/lan", false);
			AddCity("laredo", "/lrd", false);
			AddCity("las cruces", "/lcr", false);
			AddCity("las vegas", "/lvg", false);
			AddCity("lawrence", "/lwr", false);
			AddCity("lawton", "/law", false);
			AddCity("leeds", "/lds", false);
			AddCity("lehigh valley", "/alt", false);
			AddCity("lexington, KY", "/lex", false);
			AddCity("lille", "/lil", false);
			AddCity("lima / findlay", "/lma", false);
			AddCity("lincoln", "/lnk", false);
			AddCity("little rock", "/lit", false);
			AddCity("liverpool", "/liv", false);
			AddCity("logan", "/lgu", false);
			AddCity("loire valley", "/nte", false);
			AddCity("london", "/ldn", false);
			AddCity("london, ON", "/lon", false);
			AddCity("long island", "/isp", false);
			AddCity("los angeles ", "/lax", false);
			AddCity("louisville", "/lou", false);
			AddCity("lubbock", "/lbb", false);
			AddCity("lynchburg", "/lyn", false);
			AddCity("lyon", "/lys", false);
			AddCity("macon", "/mcn", false);
			AddCity("madison", "/mad", false);
			AddCity("madrid", "/mdd", false);
			AddCity("maine", "/mne", false);
			AddCity("malaysia", "/mly", false);
			AddCity("manchester", "/man", false);
			AddCity("manhattan, KS", "/mhk", false);
			AddCity("mankato", "/mkt", false);
			AddCity("mansfield", "/mfd", false);
			AddCity("marseille", "/mrs", false);
			AddCity("martinsburg", "/ewv", false);
			AddCity("mcallen / edinburg", "/mca", false);
			AddCity("medford-ashland-klamath", "/mfr", false);
			AddCity("melbourne", "/mel", false);
			AddCity("memphis, TN", "/mem", false);
			AddCity("merced", "/mer", false);
			AddCity("mexico city", "/mex", false);
			AddCity("miami", "/mia", false);
			AddCity("milan", "/mxp", false);
			AddCity("milwaukee", "/mil", false);
			// The only call in this list with flgChecked set to true.
			AddCity("minneapolis / st paul", "/min", true);
			AddCity("mobile", "/mob", false);
			AddCity("modesto", "/mod", false);
			AddCity("montana", "/mnt", false);
			AddCity("monterey bay", "/mtb", false);
			AddCity("monterrey", "/mty", false);
			AddCity("montgomery", "/mgm", false);
			AddCity("montreal", "/mon", false);
			AddCity("morgantown", "/wvu", false);
			AddCity("moscow", "/mos", false);
			AddCity("mumbai", "/mum", false);
			AddCity("muncie / anderson", "/mun", false);
			AddCity("munich", "/muc", false);
			AddCity("myrtle beach", "/myr", false);
			AddCity("nanaimo", "/nmo", false);
			AddCity("napoli / campania", "/nap", false);
			AddCity("nashville", "/nsh", false);
			AddCity("new brunswick", "/nbw", false);
			AddCity("new hampshire", "/nhm", false);
			AddCity("new haven", "/hvn", false);
			AddCity("new orleans", "/nor", false);
			AddCity("new york city", "/nyc", false);
			AddCity("newcastle", "/ncl", false);
			AddCity("newfoundland / labrador", "/nfl", false);
			AddCity("niagara region", "/nsc", false);
			AddCity("nice / cote d'azur", "/nce", false);
			AddCity("north dakota", "/ndk", false);
			AddCity("north jersey", "/njy", false);
			AddCity("north mississippi", "/nms", false);
			AddCity("northern michigan", "/nmi", false);
			AddCity("northwest CT", "/nct", false);
			AddCity("norway", "/osl", false);
			AddCity("ocala", "/oca", false);
			AddCity("odessa / midland", "/odm", false);
			AddCity("ogden-clearfield", "/ogd", false);
			AddCity("okinawa", "/oka", false);
			AddCity("oklahoma city", "/okc", false);
			AddCity("omaha / council bluffs", "/oma", false);
			AddCity("orange county", "/orc", false);
			AddCity("oregon coast", "/cor", false);
			AddCity("orlando", "/orl", false);
			AddCity("osaka", "/osa", false);
			AddCity("ottawa-hull-gatineau", "/ott", false);
			AddCity("outer banks", "/obx", false);
			AddCity("oxford", "/oxf", false);
			AddCity("pakistan", "/pak", false);
			AddCity("palm springs, CA", "/psp", false);
			AddCity("panama", "/pan", false);
			AddCity("paris", "/par", false);
			AddCity("parkersburg-marietta", "/pkb", false);
			AddCity("pensacola / panhandle", "/pns", false);
			AddCity("peoria", "/pia", false);
			AddCity("perth", "/per", false);
			AddCity("peru", "/lim", false);
			AddCity("peterborough", "/ypq", false);
			AddCity("philadelphia", "/phi", false);
			AddCity("philippines", "/mnl", false);
			AddCity("phoenix", "/phx", false);
			AddCity("pittsburgh", "/pit", false);
			AddCity("plattsburgh-adirondacks", "/plb", false);
			AddCity("poconos", "/poc", false);
			AddCity("poland", "/waw", false);
			AddCity("portland, OR", "/pdx", false);
			AddCity("portugal", "/ptg", false);
			AddCity("prague", "/prg", false);
			AddCity("prescott", "/prc", false);
			AddCity("prince edward island", "/pei", false);
			AddCity("prince george", "/yxs", false);
			AddCity("provo / orem", "/pvu", false);
			AddCity("pueblo", "/pub", false);
			AddCity("puerto rico", "/pri", false);
			AddCity("puerto vallarta", "/pvr", false);
			AddCity("pullman / moscow", "/plm", false);
			AddCity("pune", "/pnq", false);
			AddCity("quad cities, IA/IL", "/mli", false);
			AddCity("quebec city", "/qbc", false);
			AddCity("raleigh / durham / CH", "/ral", false);
			AddCity("reading", "/rea", false);
			AddCity("redding", "/rdd", false);
			AddCity("reno / tahoe", "/rno", false);
			AddCity("rhode island", "/prv", false);
			AddCity("richmond", "/ric", false);
			AddCity("rio de janeiro", "/rio", false);
			AddCity("roanoke", "/roa", false);
			AddCity("rochester, MN", "/rmn", false);
			AddCity("rochester, NY", "/rcs", false);
			AddCity("rockford", "/rfd", false);
			AddCity("rocky mountains", "/rck", false);
			AddCity("rome", "/rom", false);
			AddCity("roswell / carlsbad", "/row", false);
			AddCity("sacramento", "/sac", false);
			AddCity("saginaw-midland-baycity", "/mbs", false);
			AddCity("salem, OR", "/sle", false);
			AddCity("salt lake city", "/slc", false);
			AddCity("salvador, bahia", "/ssa", false);
			AddCity("san antonio", "/sat", false);
			AddCity("san diego", "/sdo", false);
			AddCity("san francisco bay area", "/sfo", false);
			AddCity("san luis obispo", "/slo", false);
			AddCity("san marcos", "/tsu", false);
			AddCity("santa barbara", "/sba", false);
			AddCity("santa fe / taos", "/saf", false);
			AddCity("sao paulo", "/spo", false);
			AddCity("sarasota-bradenton", "/srq", false);
			AddCity("saskatchewan", "/skt", false);
			AddCity("savannah", "/sav", false);
			AddCity("scranton / wilkes-barre", "/avp", false);
			AddCity("seattle-tacoma", "/sea", false);
			AddCity("seoul", "/sel", false);
			AddCity("sevilla", "/sev", false);
			AddCity("shanghai", "/sha", false);
			AddCity("sheffield", "/shf", false);
			AddCity("sherbrooke", "/shb", false);
			AddCity("shreveport", "/shv", false);
			AddCity("sicilia", "/sic", false);
			AddCity("singapore", "/sng", false);
			AddCity("sioux city, IA", "/sux", false);
			AddCity("south bend / michiana", "/sbn", false);
			AddCity("south coast", "/sma", false);
			AddCity("south dakota", "/sdk", false);
			AddCity("south jersey", "/snj", false);
			AddCity("space coast", "/mlb", false);
			AddCity("spokane / coeur d'alene", "/spk", false);
			AddCity("springfield, IL", "/spi", false);
			AddCity("springfield, MO", "/sgf", false);
			AddCity("st cloud", "/stc", false);
			AddCity("st george", "/stg", false);
			AddCity("st louis, MO", "/stl", false);
			AddCity("st petersburg, RU", "/stp", false);
			AddCity("state college", "/psu", false);
			AddCity("stillwater", "/osu", false);
			AddCity("stockton", "/stk", false);
			AddCity("strasbourg", "/sxb", false);
			AddCity("stuttgart", "/str", false);
			AddCity("sudbury", "/sud", false);
			AddCity("sweden", "/sth", false);
			AddCity("sydney", "/syd", false);
			AddCity("syracuse", "/syr", false);
			AddCity("taiwan", "/twd", false);
			AddCity("tallahassee", "/tal", false);
			AddCity("tampa bay area", "/tpa", false);
			AddCity("tel aviv", "/tlv", false);
			AddCity("terre haute", "/tha", false);
			AddCity("texarkana", "/txk", false);
			AddCity("thailand", "/bkk", false);
			AddCity("thunder bay", "/tby", false);
			AddCity("tijuana", "/tij", false);
			AddCity("tokyo", "/tok", false);
			AddCity("toledo", "/tol", false);
			AddCity("topeka", "/tpk", false);
			AddCity("torino", "/trn", false);
			AddCity("toronto", "/tor", false);
			AddCity("toulouse", "/tls", false);
			AddCity("treasure coast", "/psl", false);
			AddCity("tri-cities, TN", "/tri", false);
			AddCity("tucson", "/tus", false);
			AddCity("tulsa", "/tul", false);
			AddCity("turkey", "/ist", false);
			AddCity("tuscaloosa", "/tsc", false);
			AddCity("tyler / east TX", "/etx", false);
			AddCity("upper peninsula", "/yup", false);
			AddCity("utica", "/uti", false);
			AddCity("valdosta", "/vld", false);
			AddCity("valencia", "/val", false);
			AddCity("vancouver, BC", "/van", false);
			AddCity("venezuela", "/ccs", false);
			AddCity("venice / veneto", "/vce", false);
			AddCity("ventura county", "/oxr", false);
			AddCity("vermont", "/brl", false);
			AddCity("victoria", "/vic", false);
			AddCity("vienna", "/vie", false);
			AddCity("vietnam", "/vtn", false);
			AddCity("visalia-tulare", "/vis", false);
			AddCity("waco", "/wco", false);
			AddCity("washington, DC", "/wdc", false);
			AddCity("watertown", "/wtn", false);
			AddCity("wellington", "/wll", false);
			AddCity("wenatchee", "/wen", false);
			AddCity("west palm beach", "/wpb", false);
			AddCity("west virginia (old)", "/wva", false);
			AddCity("western KY", "/wky", false);
			AddCity("western maryland", "/wmd", false);
			AddCity("western massachusetts", "/wma", false);
			AddCity("western slope", "/gjt", false);
			AddCity("wheeling, WV", "/whl", false);
			AddCity("wichita", "/wic", false);
			AddCity("wichita falls", "/wtf", false);
			AddCity("wilmington, NC", "/wnc", false);
			AddCity("windsor", "/wsr", false);
			AddCity("winnipeg", "/win", false);
			AddCity("winston-salem", "/wsl", false);
			AddCity("worcester / central MA", "/wor", false);
			AddCity("wyoming", "/wyo", false);
			AddCity("yakima", "/yak", false);
			AddCity("york, PA", "/yrk", false);
			AddCity("youngstown", "/yng", false);
			AddCity("yucatan", "/yuc", false);
			AddCity("yuma", "/yum", false);
			AddCity("zurich", "/zur", false);
		}

		/// <summary>
		/// Static event handler. The sender must be an ExtDesk_Form, or the cast throws
		/// InvalidCastException. The new card gets the parent's context and the parent itself, and
		/// is then passed to its own CallDialogDepending.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			ExtDesk_Form frmPar = (ExtDesk_Form)sender;
			ExtDesk_Card_Poster obj_Card_Poster = new ExtDesk_Card_Poster(frmPar.context, frmPar);
			obj_Card_Poster.CallDialogDepending(obj_Card_Poster);
		}

		public void OnAfterCheckTreeNode(object sender, TreeViewEventArgs treevieweventargs)
		{
		}

		/// <summary>
		/// Reads the clicked node's Checked value as it stands when the mouse-click event runs and
		/// pushes it down that node's subtree. Clicking a leaf changes nothing below it.
		/// </summary>
		public void OnClick_CityNode(object sender, TreeNodeMouseClickEventArgs treenodemouseclickeventargs)
		{
			ExtDesk_TreeNode obj_TreeNode = (ExtDesk_TreeNode)treenodemouseclickeventargs.Node;
			bool flgChecked = obj_TreeNode.Checked;
			OnClick_CityNode_Nodes(obj_TreeNode, flgChecked);
		}

		/// <summary>
		/// Depth-first recursion: each child is set to flgChecked, then its own children are
		/// handled. A click on a group therefore covers every level beneath it, not just the first.
		/// </summary>
		public void OnClick_CityNode_Nodes(ExtDesk_TreeNode treenodeParent, bool flgChecked)
		{
			// Base case of the recursion: a node with no children has nothing to update.
			if (treenodeParent.Nodes.Count == 0)
			{
				return;
			}
			foreach (ExtDesk_TreeNode treenodeChild in treenodeParent.Nodes)
			{
				treenodeChild.Checked = flgChecked;
				OnClick_CityNode_Nodes(treenodeChild, flgChecked);
			}
		}

		public void OnClick_ClearCities(object sender, EventArgs evArgs)
		{
		}

		/// <summary>
		/// Removes the tab that is selected when its Close Window button is pressed. A tab must be
		/// selected, and it must be an ExtDesk_TabPage, or the cast or the Controls access fails.
		/// </summary>
		public void OnClick_CloseWindow(object sender, EventArgs evArgs)
		{
			ExtDesk_TabPage currPage = (ExtDesk_TabPage)ctlTabControl.SelectedTab;
			// Empties the page first, so its browser and toolstrip are detached from it before the
			// page leaves the tab control.
			currPage.Controls.Clear();
			ctlTabControl.TabPages.Remove(currPage);
			ctlTabControl.TabIndex = ctlTabControl.TabCount;
		}

		public void OnClick_Post(object sender, EventArgs evArgs)
		{
		}

		/// <summary>
		/// Builds one posting address per checked city and opens a browser tab for each checked
		/// leaf. Top-level nodes are handled here; their sub-areas go through OnClick_PostAds_Node,
		/// which adds the sub-code.
		/// </summary>
		public void OnClick_PostAds(object sender, EventArgs evArgs)
		{
			// Without a category, GetCode would have nothing selected to return, so the method
			// stops here and no tabs are opened.
			if (ctlCats.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a category first.");
				return;
			}
			// "/min" is only an initial value; every address uses the checked node's own code from
			// its tuple.
			string strCity = "/min";
			string strCat = "";
			string strUrl = "https://post.craigslist.org";
			// Read once before the loop, so every city in this run uses the same category.
			strCat = ctlCats.GetCode();
			// Only the tree's top-level nodes are visited here; deeper levels are reached through
			// OnClick_PostAds_Node.
			for (int intNode = 0; intNode < ctlTreeCity.Nodes.Count; intNode++)
			{
				ExtDesk_TreeNode treenodeCity = (ExtDesk_TreeNode)ctlTreeCity.Nodes[intNode];
				if (treenodeCity.Checked)
				{
					ExtCore_Tuple tpPost = (ExtCore_Tuple)treenodeCity.Tag;
					strCity = tpPost.String2;
					// All codes loaded by PrepareControls_LoadCategories already start with "/",
					// so this leaves them unchanged. It only matters for a code added without the
					// leading slash.
					if (!strCat.StartsWith("/"))
					{
						strCat = "/" + strCat;
					}

					// Address order is base, then city code, then category. For example, "/min"
					// with "/B/aos/" gives the base followed by "/min/B/aos/".
					string strURL = strUrl + strCity + strCat;
					ExtCore_Console.WriteLine(context, "Url: " + strURL);
					// Only a checked node without children opens a tab. A checked group that has
					// sub-areas, like Chicago, opens none for itself; its checked children do.
					if (treenodeCity.Nodes.Count == 0)
					{
						OnClick_PostAds_AddTab(strURL, tpPost.String1);
					}
				}
				// Runs for every top-level node, checked or not, so checked sub-areas under an
				// unchecked group still get tabs.
				OnClick_PostAds_Node(treenodeCity);
			}
		}

		/// <summary>
		/// Adds one tab titled with the city's display name and loads strUrl in a new browser
		/// inside it. The returned 0 carries no information beyond completion.
		/// </summary>
		public async Task<int> OnClick_PostAds_AddTab(string strUrl, string strName)
		{
			ExtDesk_TabPage tabpage = CreateTabPage(strName);
			ExtDesk_Layout layout = tabpage.OpenLayout();
			// The browser is created asynchronously, with the card's width by its height minus 100
			// as its size. The dock setting two lines below then governs its bounds inside the
			// tab.
			ctlWebPage = await layout.CreateWebBrowserAsync(Width, Height - 100);
			ctlWebPage.Top = 150;
			ctlWebPage.Dock = DockStyle.Fill;
			ctlWebPage.Navigate(strUrl);
			ctlToolStrip = new ExtDesk_ToolStrip(context);
			ctlToolStrip.Dock = DockStyle.None;
			// Each tab gets its own Close Window button, which runs OnClick_CloseWindow on
			// whichever tab is selected at that moment.
			ctlToolStrip.AddButton("Close Window", "Close Window", ExtDesk_Icon.cancel_square16, OnClick_CloseWindow);
			ctlToolStrip.AddSeparator();
			// The toolstrip is placed in a panel docked at the top of the new tab's layout, above
			// the filled browser area.
			ctlToolStripPanel = layout.CreateToolStripPanel("ToolStrip", Width);
			ctlToolStripPanel.Dock = DockStyle.Top;
			ctlToolStripPanel.Controls.Add(ctlToolStrip);
			// Selected last, so after a run the most recently added tab is in front.
			ctlTabControl.SelectedTab = tabpage;
			return 0;
		}

		/// <summary>
		/// Recursive counterpart of OnClick_PostAds for the children of treenodeParent. Here the
		/// address also ends with the node's sub-code, in the order city code, category, sub-code.
		/// For example, "northwest suburbs" uses "/chi", then the category code, then "/nwc".
		/// </summary>
		public void OnClick_PostAds_Node(ExtDesk_TreeNode treenodeParent)
		{
			string strUrl = "https://post.craigslist.org";
			string strCity = "/min";
			string strCitySub = "";
			string strCat = "";
			// The category is read again on every call rather than passed down, so each level uses
			// the current combo selection.
			strCat = ctlCats.GetCode();
			// Base case: nothing to post for a node without children.
			if (treenodeParent.Nodes.Count == 0)
			{
				return;
			}
			foreach (ExtDesk_TreeNode treenodeChild in treenodeParent.Nodes)
			{
				// The child's own check state decides, not its parent's.
				if (treenodeChild.Checked)
				{
					ExtCore_Tuple tpPost = (ExtCore_Tuple)treenodeChild.Tag;
					strCity = tpPost.String2;
					strCitySub = tpPost.String3;
					if (!strCat.StartsWith("/"))
					{
						strCat = "/" + strCat;
					}

					string strURL = strUrl + strCity + strCat + strCitySub;
					ExtCore_Console.WriteLine(context, "Url: " + strURL);
					// As in OnClick_PostAds, only childless checked nodes open a tab.
					if (treenodeChild.Nodes.Count == 0)
					{
						OnClick_PostAds_AddTab(strURL, tpPost.String1);
					}
				}
				// Recurses into every child, checked or not, so checked nodes at any depth are
				// reached.
				OnClick_PostAds_Node(treenodeChild);
			}
		}

		public void OnCompleted(object sender, WebBrowserDocumentCompletedEventArgs webbrowserdocumentcompletedeventargs)
		{
		}

		/// <summary>
		/// The sender must be an ExtDesk_TabPage, or the cast throws.
		/// </summary>
		public void OnCurrentTabFocus(object sender, EventArgs evArgs)
		{
			CurrentTabPage = (ExtDesk_TabPage)sender;
		}

		/// <summary>
		/// Builds the card. The IP lookup runs first, so the title is set before anything else. The
		/// city tab is created next, then two columns on the card's layout: the first holds the
		/// category list, text fields, check box and post button; the second holds the multiline
		/// body. The sequence ends by setting Initializing, calling BindDisplay and closing the
		/// layout.
		/// </summary>
		public override void PrepareControls()
		{
			// Blocks for up to the 5000 ms request timeout before any control is created.
			PrepareControls_GetPublicIPAddress();
			StandardPrepareControls();
			ExtDesk_Layout layout = OpenLayout();
			// Creates the "Select Cities" tab and fills its tree before the form columns are
			// opened.
			PrepareControls_Treeview();
			layout.OpenColumn();
			// The combo is filled right after it is created, so it has items before the rest of
			// the layout is built.
			ctlCats = layout.CreateComboBox("Categories", 255, 255);
			PrepareControls_LoadCategories();
			ctlEmail = layout.CreateTextBox("Email", 255, 255);
			// Placeholder default values follow for e-mail, title, location and body.
			ctlEmail.Text = "info@shop.example";
			ctlTitle = layout.CreateTextBox("Title", 255, 255);
			ctlTitle.Text = "Posting Title";
			ctlLocation = layout.CreateTextBox("Location", 255, 255);
			ctlLocation.Text = "Minneapolis,MN";
			ctlAutoSave = layout.CreateCheckBox("Auto Continue", 100, true, false);
			// The only control here that starts posting; it runs OnClick_PostAds.
			layout.CreateButton("Post Ads Now", 110, OnClick_PostAds);
			layout.CloseColumn();
			layout.OpenColumn();
			// A separate column for the ad body. Its width, height and multiline mode are set
			// after creation.
			ctlBody = layout.CreateTextBox("Body", 255, 5000, false);
			ctlBody.Text = "My Body Text";
			ctlBody.Width = 255;
			ctlBody.Height = 175;
			ctlBody.Multiline = true;
			layout.CloseColumn();
			layout.Initializing = true;
			layout.BindDisplay();
			CloseLayout();
		}

		/// <summary>
		/// Replaces the window title with the text returned by a lookup request, or with "Currently
		/// Unavailable" when the request fails with a WebException.
		/// </summary>
		public void PrepareControls_GetPublicIPAddress()
		{
			string strPublicRecordedIP = "";
			try
			{
				// ServicePointManager settings apply to the whole process, so this also affects
				// later requests, including those in Scrap_Keyword.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				HttpWebRequest wrq = (HttpWebRequest)WebRequest.Create("http://www.shop.example/whatsmyip.aspx");
				wrq.Timeout = 5000;
				// The whole reply body is read as text and placed into the title unchanged,
				// including any whitespace or markup it contains.
				StreamReader sr = new StreamReader(((HttpWebResponse)wrq.GetResponse()).GetResponseStream());
				strPublicRecordedIP = sr.ReadToEnd();
				sr.Close();
			}
			catch (WebException)
			{
				strPublicRecordedIP = "Currently Unavailable";
			}
			Text = "AdPoster ( Public Recorded IP: " + strPublicRecordedIP + " )";
		}

		/// <summary>
		/// Each Add pairs a display label with a code. Every code starts and ends with "/". Its
		/// first segment is "B" for the Services entries and "S" for the Barter entries, and it is
		/// inserted whole between the city code and any sub-code when addresses are built.
		/// </summary>
		public void PrepareControls_LoadCategories()
		{
			ctlCats.Add("Services / automotive services", "/B/aos/");
			ctlCats.Add("Services / beauty services", "/B/bts/");
			ctlCats.Add("Services / computer services", "/B/cps/");
			ctlCats.Add("Services / creative services", "/B/crs/");
			ctlCats.Add("Services / event services", "/B/evs/");
			ctlCats.Add("Services / financial services", "/B/fns/");
			ctlCats.Add("Services / household services", "/B/hss/");
			ctlCats.Add("Services / labor &amp; moving", "/B/lbs/");
			ctlCats.Add("Services / legal services", "/B/lgs/");
			ctlCats.Add("Services / lessons &amp; tutoring", "/B/lss/");
			ctlCats.Add("Services / real estate services", "/B/rts/");
			ctlCats.Add("Services / skilled trade services", "/B/sks/");
			ctlCats.Add("Services / small biz ads", "/B/biz/");
			ctlCats.Add("Services / therapeutic services</a> (non-erotic)", "/B/ths/");
			ctlCats.Add("Services / travel/vacation services", "/B/trv/");
			ctlCats.Add("Services / writing/editing/translation", "/B/wet/");
			ctlCats.Add("Barter / arts/crafts for sale", "/S/art/");
			ctlCats.Add("Barter / auto parts", "/S/pts/");
			ctlCats.Add("Barter / baby &amp; kid stuff", "/S/bab/");
			ctlCats.Add("Barter / barter", "/S/bar/");
			ctlCats.Add("Barter / bicycles", "/S/bik/");
			ctlCats.Add("Barter / boats", "/S/boa/");
			ctlCats.Add("Barter / books &amp; magazines", "/S/bks/");
			ctlCats.Add("Barter / business/commercial", "/S/bfs/");
			ctlCats.Add("Barter / cars &amp; trucks", "/S/car/");
			ctlCats.Add("Barter / cds / dvds / vhs (no pornography please)", "/S/emd/");
			ctlCats.Add("Barter / clothing &amp; accessories", "/S/clo/");
			ctlCats.Add("Barter / collectibles", "/S/clt/");
			ctlCats.Add("Barter / computers &amp; tech", "/S/sys/");
			ctlCats.Add("Barter / electronics", "/S/ele/");
			ctlCats.Add("Barter / farm/garden for sale (legal sales of agricultural livestock OK)", "/S/grd/");
			ctlCats.Add("Barter / free stuff (no 'wanted' ads, pets, promotional giveaways)", "/S/zip/");
			ctlCats.Add("Barter / furniture", "/S/fur/");
			ctlCats.Add("Barter / games/toys for sale", "/S/tag/");
			ctlCats.Add("Barter / garage &amp; moving sales (no online or virtual sales here please)", "/S/gms/");
			ctlCats.Add("Barter / general for sale", "/S/for/");
			ctlCats.Add("Barter / household items", "/S/hsh/");
			ctlCats.Add("Barter / items wanted", "/S/wan/");
			ctlCats.Add("Barter / jewelry", "/S/jwl/");
			ctlCats.Add("Barter / materials for sale", "/S/mat/");
			ctlCats.Add("Barter / motorcycles/scooters", "/S/mcy/");
			ctlCats.Add("Barter / musical instruments", "/S/msg/");
			ctlCats.Add("Barter / photo/video for sale", "/S/pho/");
			ctlCats.Add("Barter / recreational vehicles", "/S/rvs/");
			ctlCats.Add("Barter / sporting goods (no firearms or weapons please)", "/S/spo/");
			ctlCats.Add("Barter / tickets (please do not sell tickets for more than face value)", "/S/tix/");
			ctlCats.Add("Barter / tools", "/S/tls/");
		}

		/// <summary>
		/// Adds the same top-level cities as Build_CityList but without the Chicago sub-area
		/// entries, so each call here creates its own group. Calling it after Build_CityList
		/// appends a second set of groups, because neither AddCity nor this method clears the tree.
		/// </summary>
		public void PrepareControls_LoadCities()
		{
			AddCity("aberdeen", "/abz", false);
			AddCity("abilene", "/abi", false);
			AddCity("adelaide", "/adl", false);
			AddCity("ahmedabad", "/amd", false);
			AddCity("akron / canton", "/cak", false);
			AddCity("alaska", "/anc", false);
			AddCity("albany", "/alb", false);
			AddCity("albuquerque", "/abq", false);
			AddCity("altoona-johnstown", "/aoo", false);
			AddCity("amarillo", "/ama", false);
			AddCity("ames, IA", "/ame", false);
			AddCity("amsterdam", "/ams", false);
			AddCity("ann arbor", "/aaa", false);
			AddCity("appleton-oshkosh-FDL", "/app", false);
			AddCity("asheville", "/ash", false);
			AddCity("athens, GA", "/ahn", false);
			AddCity("athens, OH", "/ohu", false);
			AddCity("atlanta", "/atl", false);
			AddCity("auburn", "/aub", false);
			AddCity("auckland, NZ", "/akl", false);
			AddCity("augusta", "/aug", false);
			AddCity("austin", "/aus", false);
			AddCity("baja california sur", "/bcs", false);
			AddCity("bakersfield", "/bak", false);
			AddCity("baltimore", "/bal", false);
			AddCity("bangalore", "/bng", false);
			AddCity("bangladesh", "/bgl", false);
			AddCity("barcelona", "/bar", false);
			AddCity("barrie", "/brr", false);
			AddCity("baton rouge", "/btr", false);
			AddCity("beaumont / port arthur", "/bpt", false);
			AddCity("beijing", "/pek", false);
			AddCity("beirut, lebanon", "/bey", false);
			AddCity("belfast", "/blf", false);
			AddCity("belgium", "/bru", false);
			AddCity("bellingham", "/bli", false);
			AddCity("bend", "/bnd", false);
			AddCity("berlin", "/ber", false);
			AddCity("binghamton", "/bgm", false);
			AddCity("birmingham", "/bhx", false);
			AddCity("birmingham, AL", "/bhm", false);
			AddCity("blacksburg", "/vpi", false);
			AddCity("bloomington", "/bmg", false);
			AddCity("bloomington-normal", "/bln", false);
			AddCity("boise", "/boi", false);
			AddCity("bologna", "/blq", false);
			AddCity("boone", "/bnc", false);
			AddCity("bordeaux", "/bod", false);
			AddCity("boston", "/bos", false);
			AddCity("boulder", "/bou", false);
			AddCity("bowling green", "/blg", false);
			AddCity("brighton", "/bri", false);
			AddCity("brisbane", "/bne", false);
			AddCity("bristol", "/brs", false);
			AddCity("brownsville", "/bro", false);
			AddCity("budapest", "/bud", false);
			AddCity("buenos aires", "/bue", false);
			AddCity("buffalo", "/buf", false);
			AddCity("calgary", "/clg", false);
			AddCity("cambridge, UK", "/cam", false);
			AddCity("cape cod / islands", "/cap", false);
			AddCity("cape town", "/cpt", false);
			AddCity("carbondale", "/cbd", false);
			AddCity("cardiff / wales", "/cym", false);
			AddCity("caribbean islands", "/crb", false);
			AddCity("catskills", "/cat", false);
			AddCity("cedar rapids", "/ced", false);
			AddCity("central NJ", "/cnj", false);
			AddCity("central michigan", "/cmu", false);
			AddCity("champaign urbana", "/chm", false);
			AddCity("charleston, SC", "/chs", false);
			AddCity("charleston, WV", "/crw", false);
			AddCity("charlotte", "/cha", false);
			AddCity("charlottesville", "/uva", false);
			AddCity("chattanooga", "/cht", false);
			AddCity("chautauqua", "/chq", false);
			AddCity("chennai (madras)", "/che", false);
			AddCity("chicago", "/chi", false);
			AddCity("chico", "/chc", false);
			AddCity("chile", "/scl", false);
			AddCity("christchurch", "/chr", false);
			AddCity("cincinnati, OH", "/cin", false);
			AddCity("cleveland", "/cle", false);
			AddCity("college station", "/cst", false);
			AddCity("cologne", "/cgn", false);
			AddCity("colombia", "/bog", false);
			AddCity("colorado springs", "/cos", false);
			AddCity("columbia / jeff city", "/cou", false);
			AddCity("columbia, SC", "/cae", false);
			AddCity("columbus", "/col", false);
			AddCity("columbus, GA", "/csg", false);
			AddCity("copenhagen", "/cop", false);
			AddCity("corpus christi", "/crp", false);
			AddCity("corvallis/albany", "/crv", false);
			AddCity("costa rica", "/cri", false);
			AddCity("dallas / fort worth", "/dal", false);
			AddCity("danville", "/dnv", false);
			AddCity("dayton", "/day", false);
			AddCity("daytona beach", "/dab", false);
			AddCity("delaware", "/dlw", false);
			AddCity("delhi", "/del", false);
			AddCity("denver", "/den", false);
			AddCity("des moines", "/dsm", false);
			AddCity("detroit metro", "/det", false);
			AddCity("devon & cornwall", "/dvc", false);
			AddCity("dubai, UAE", "/uae", false);
			AddCity("dublin", "/dub", false);
			AddCity("dubuque", "/dbq", false);
			AddCity("duluth / superior", "/dlh", false);
			AddCity("durban", "/dur", false);
			AddCity("dusseldorf", "/dus", false);
			AddCity("east anglia", "/nwh", false);
			AddCity("east idaho", "/eid", false);
			AddCity("east midlands", "/eml", false);
			AddCity("east oregon", "/eor", false);
			AddCity("eastern CT", "/nlo", false);
			AddCity("eastern NC", "/enc", false);
			AddCity("eastern shore", "/esh", false);
			AddCity("eau claire", "/eau", false);
			AddCity("edinburgh", "/edi", false);
			AddCity("edmonton", "/edm", false);
			AddCity("egypt", "/cai", false);
			AddCity("el paso", "/elp", false);
			AddCity("elmira-corning", "/elm", false);
			AddCity("erie, PA", "/eri", false);
			AddCity("eugene", "/eug", false);
			AddCity("evansville", "/evv", false);
			AddCity("fargo / moorhead", "/far", false);
			AddCity("fayetteville", "/fay", false);
			AddCity("fayetteville, AR", "/fyv", false);
			AddCity("finland", "/hel", false);
			AddCity("flagstaff / sedona", "/flg", false);
			AddCity("flint", "/fnt", false);
			AddCity("florence / tuscany", "/flr", false);
			AddCity("florida keys", "/key", false);
			AddCity("fort collins / north CO", "/ftc", false);
			AddCity("fort lauderdale", "/fll", false);
			AddCity("fort smith, AR", "/fsm", false);
			AddCity("fort wayne", "/fwa", false);
			AddCity("frankfurt", "/fra", false);
			AddCity("fresno", "/fre", false);
			AddCity("ft myers / SW florida", "/fmy", false);
			AddCity("gainesville", "/gnv", false);
			AddCity("geneva", "/gva", false);
			AddCity("glasgow", "/gla", false);
			AddCity("goa", "/goa", false);
			AddCity("gold country", "/gld", false);
			AddCity("grand island", "/gil", false);
			AddCity("grand rapids", "/grr", false);
			AddCity("greece", "/ath", false);
			AddCity("green bay", "/grb", false);
			AddCity("greensboro", "/gbo", false);
			AddCity("greenville / upstate", "/gsp", false);
			AddCity("guadalajara", "/gua", false);
			AddCity("guam-micronesia", "/gum", false);
			AddCity("guanajuato", "/bjx", false);
			AddCity("guangzhou", "/can", false);
			AddCity("gulfport / biloxi", "/gpt", false);
			AddCity("haifa", "/hfa", false);
			AddCity("halifax", "/hfx", false);
			AddCity("hamburg", "/ham", false);
			AddCity("hamilton-burlington", "/hml", false);
			AddCity("hampshire", "/sou", false);
			AddCity("hampton roads", "/nfk", false);
			AddCity("hannover", "/haj", false);
			AddCity("harrisburg", "/hrs", false);
			AddCity("harrisonburg", "/shd", false);
			AddCity("hartford", "/htf", false);
			AddCity("hattiesburg", "/usm", false);
			AddCity("hawaii", "/hnl", false);
			AddCity("hilton head", "/hhi", false);
			AddCity("hong kong", "/hkg", false);
			AddCity("houston", "/hou", false);
			AddCity("hudson valley", "/hud", false);
			AddCity("humboldt county", "/hmb", false);
			AddCity("huntington-ashland", "/hts", false);
			AddCity("huntsville", "/hsv", false);
			AddCity("hyderabad", "/hyd", false);
			AddCity("indianapolis", "/ind", false);
			AddCity("indonesia", "/jkt", false);
			AddCity("inland empire", "/inl", false);
			AddCity("iowa city", "/iac", false);
			AddCity("ithaca", "/ith", false);
			AddCity("jackson, MI", "/jxn", false);
			AddCity("jackson, MS", "/jan", false);
			AddCity("jacksonville", "/jax", false);
			AddCity("jerusalem", "/jrs", false);
			AddCity("johannesburg", "/jnb", false);
			AddCity("jonesboro", "/jbr", false);
			AddCity("joplin", "/jln", false);
			AddCity("kalamazoo", "/kzo", false);
			AddCity("kamloops", "/kml", false);
			AddCity("kansas city, MO", "/ksc", false);
			AddCity("kelowna", "/kel", false);
			AddCity("kennewick-pasco-richland", "/kpr", false);
			AddCity("kerala", "/cok", false);
			AddCity("killeen / temple / ft hood", "/grk", false);
			AddCity("kingston, ON", "/kng", false);
			AddCity("kitchener-waterloo-cambridge", "/kch", false);
			AddCity("knoxville", "/knx", false);
			AddCity("kolkata (calcutta)", "/kol", false);
			AddCity("la crosse", "/lse", false);
			AddCity("lafayette", "/lft", false);
			AddCity("lafayette / west lafayette", "/laf", false);
			AddCity("lake charles", "/lkc", false);
			AddCity("lakeland", "/lal", false);
			AddCity("lancaster, PA", "/lns", false);
			AddCity("lansing", "/lan", false);
			AddCity("laredo", "/lrd", false);
			AddCity("las cruces", "/lcr", false);
			AddCity("las vegas", "/lvg", false);
			AddCity("lawrence", "/lwr", false);
			AddCity("lawton", "/law", false);
			AddCity("leeds", "/lds", false);
			AddCity("lehigh valley", "/alt", false);
			AddCity("lexington, KY", "/lex", false);
			AddCity("lille", "/lil", false);
			AddCity("lima / findlay", "/lma", false);
			AddCity("lincoln", "/lnk", false);
			AddCity("little rock", "/lit", false);
			AddCity("liverpool", "/liv", false);
			AddCity("logan", "/lgu", false);
			AddCity("loire valley", "/nte", false);
			AddCity("london", "/ldn", false);
			AddCity("london, ON", "/lon", false);
			AddCity("long island", "/isp", false);
			AddCity("los angeles ", "/lax", false);
			AddCity("louisville", "/lou", false);
			AddCity("lubbock", "/lbb", false);
			AddCity("lynchburg", "/lyn", false);
			AddCity("lyon", "/lys", false);
			AddCity("macon", "/mcn", false);
			AddCity("madison", "/mad", false);
			AddCity("madrid", "/mdd", false);
			AddCity("maine", "/mne", false);
			AddCity("malaysia", "/mly", false);
			AddCity("manchester", "/man", false);
			AddCity("manhattan, KS", "/mhk", false);
			AddCity("mankato", "/mkt", false);
			AddCity("mansfield", "/mfd", false);
			AddCity("marseille", "/mrs", false);
			AddCity("martinsburg", "/ewv", false);
			AddCity("mcallen / edinburg", "/mca", false);
			AddCity("medford-ashland-klamath", "/mfr", false);
			AddCity("melbourne", "/mel", false);
			AddCity("memphis, TN", "/mem", false);
			AddCity("merced", "/mer", false);
			AddCity("mexico city", "/mex", false);
			AddCity("miami", "/mia", false);
			AddCity("milan", "/mxp", false);
			AddCity("milwaukee", "/mil", false);
			AddCity("minneapolis / st paul", "/min", true);
			AddCity("mobile", "/mob", false);
			AddCity("modesto", "/mod", false);
			AddCity("montana", "/mnt", false);
			AddCity("monterey bay", "/mtb", false);
			AddCity("monterrey", "/mty", false);
			AddCity("montgomery", "/mgm", false);
			AddCity("montreal", "/mon", false);
			AddCity("morgantown", "/wvu", false);
			AddCity("moscow", "/mos", false);
			AddCity("mumbai", "/mum", false);
			AddCity("muncie / anderson", "/mun", false);
			AddCity("munich", "/muc", false);
			AddCity("myrtle beach", "/myr", false);
			AddCity("nanaimo", "/nmo", false);
			AddCity("napoli / campania", "/nap", false);
			AddCity("nashville", "/nsh", false);
			AddCity("new brunswick", "/nbw", false);
			AddCity("new hampshire", "/nhm", false);
			AddCity("new haven", "/hvn", false);
			AddCity("new orleans", "/nor", false);
			AddCity("new york city", "/nyc", false);
			AddCity("newcastle", "/ncl", false);
			AddCity("newfoundland / labrador", "/nfl", false);
			AddCity("niagara region", "/nsc", false);
			AddCity("nice / cote d'azur", "/nce", false);
			AddCity("north dakota", "/ndk", false);
			AddCity("north jersey", "/njy", false);
			AddCity("north mississippi", "/nms", false);
			AddCity("northern michigan", "/nmi", false);
			AddCity("northwest CT", "/nct", false);
			AddCity("norway", "/osl", false);
			AddCity("ocala", "/oca", false);
			AddCity("odessa / midland", "/odm", false);
			AddCity("ogden-clearfield", "/ogd", false);
			AddCity("okinawa", "/oka", false);
			AddCity("oklahoma city", "/okc", false);
			AddCity("omaha / council bluffs", "/oma", false);
			AddCity("orange county", "/orc", false);
			AddCity("oregon coast", "/cor", false);
			AddCity("orlando", "/orl", false);
			AddCity("osaka", "/osa", false);
			AddCity("ottawa-hull-gatineau", "/ott", false);
			AddCity("outer banks", "/obx", false);
			AddCity("oxford", "/oxf", false);
			AddCity("pakistan", "/pak", false);
			AddCity("palm springs, CA", "/psp", false);
			AddCity("panama", "/pan", false);
			AddCity("paris", "/par", false);
			AddCity("parkersburg-marietta", "/pkb", false);
			AddCity("pensacola / panhandle", "/pns", false);
			AddCity("peoria", "/pia", false);
			AddCity("perth", "/per", false);
			AddCity("peru", "/lim", false);
			AddCity("peterborough", "/ypq", false);
			AddCity("philadelphia", "/phi", false);
			AddCity("philippines", "/mnl", false);
			AddCity("phoenix", "/phx", false);
			AddCity("pittsburgh", "/pit", false);
			AddCity("plattsburgh-adirondacks", "/plb", false);
			AddCity("poconos", "/poc", false);
			AddCity("poland", "/waw", false);
			AddCity("portland, OR", "/pdx", false);
			AddCity("portugal", "/ptg", false);
			AddCity("prague", "/prg", false);
			AddCity("prescott", "/prc", false);
			AddCity("prince edward island", "/pei", false);
			AddCity("prince george", "/yxs", false);
			AddCity("provo / orem", "/pvu", false);
			AddCity("pueblo", "/pub", false);
			AddCity("puerto rico", "/pri", false);
			AddCity("puerto vallarta", "/pvr", false);
			AddCity("pullman / moscow", "/plm", false);
			AddCity("pune", "/pnq", false);
			AddCity("quad cities, IA/IL", "/mli", false);
			AddCity("quebec city", "/qbc", false);
			AddCity("raleigh / durham / CH", "/ral", false);
			AddCity("reading", "/rea", false);
			AddCity("redding", "/rdd", false);
			AddCity("reno / tahoe", "/rno", false);
			AddCity("rhode island", "/prv", false);
			AddCity("richmond", "/ric", false);
			AddCity("rio de janeiro", "/rio", false);
			AddCity("roanoke", "/roa", false);
			AddCity("rochester, MN", "/rmn", false);
			AddCity("rochester, NY", "/rcs", false);
			AddCity("rockford", "/rfd", false);
			AddCity("rocky mountains", "/rck", false);
			AddCity("rome", "/rom", false);
			AddCity("roswell / carlsbad", "/row", false);
			AddCity("sacramento", "/sac", false);
			AddCity("saginaw-midland-baycity", "/mbs", false);
			AddCity("salem, OR", "/sle", false);
			AddCity("salt lake city", "/slc", false);
			AddCity("salvador, bahia", "/ssa", false);
			AddCity("san antonio", "/sat", false);
			AddCity("san diego", "/sdo", false);
			AddCity("san francisco bay area", "/sfo", false);
			AddCity("san luis obispo", "/slo", false);
			AddCity("san marcos", "/tsu", false);
			AddCity("santa barbara", "/sba", false);
			AddCity("santa fe / taos", "/saf", false);
			AddCity("sao paulo", "/spo", false);
			AddCity("sarasota-bradenton", "/srq", false);
			AddCity("saskatchewan", "/skt", false);
			AddCity("savannah", "/sav", false);
			AddCity("scranton / wilkes-barre", "/avp", false);
			AddCity("seattle-tacoma", "/sea", false);
			AddCity("seoul", "/sel", false);
			AddCity("sevilla", "/sev", false);
			AddCity("shanghai", "/sha", false);
			AddCity("sheffield", "/shf", false);
			AddCity("sherbrooke", "/shb", false);
			AddCity("shreveport", "/shv", false);
			AddCity("sicilia", "/sic", false);
			AddCity("singapore", "/sng", false);
			AddCity("sioux city, IA", "/sux", false);
			AddCity("south bend / michiana", "/sbn", false);
			AddCity("south coast", "/sma", false);
			AddCity("south dakota", "/sdk", false);
			AddCity("south jersey", "/snj", false);
			AddCity("space coast", "/mlb", false);
			AddCity("spokane / coeur d'alene", "/spk", false);
			AddCity("springfield, IL", "/spi", false);
			AddCity("springfield, MO", "/sgf", false);
			AddCity("st cloud", "/stc", false);
			AddCity("st george", "/stg", false);
			AddCity("st louis, MO", "/stl", false);
			AddCity("st petersburg, RU", "/stp", false);
			AddCity("state college", "/psu", false);
			AddCity("stillwater", "/osu", false);
			AddCity("stockton", "/stk", false);
			AddCity("strasbourg", "/sxb", false);
			AddCity("stuttgart", "/str", false);
			AddCity("sudbury", "/sud", false);
			AddCity("sweden", "/sth", false);
			AddCity("sydney", "/syd", false);
			AddCity("syracuse", "/syr", false);
			AddCity("taiwan", "/twd", false);
			AddCity("tallahassee", "/tal", false);
			AddCity("tampa bay area", "/tpa", false);
			AddCity("tel aviv", "/tlv", false);
			AddCity("terre haute", "/tha", false);
			AddCity("texarkana", "/txk", false);
			AddCity("thailand", "/bkk", false);
			AddCity("thunder bay", "/tby", false);
			AddCity("tijuana", "/tij", false);
			AddCity("tokyo", "/tok", false);
			AddCity("toledo", "/tol", false);
			AddCity("topeka", "/tpk", false);
			AddCity("torino", "/trn", false);
			AddCity("toronto", "/tor", false);
			AddCity("toulouse", "/tls", false);
			AddCity("treasure coast", "/psl", false);
			AddCity("tri-cities, TN", "/tri", false);
			AddCity("tucson", "/tus", false);
			AddCity("tulsa", "/tul", false);
			AddCity("turkey", "/ist", false);
			AddCity("tuscaloosa", "/tsc", false);
			AddCity("tyler / east TX", "/etx", false);
			AddCity("upper peninsula", "/yup", false);
			AddCity("utica", "/uti", false);
			AddCity("valdosta", "/vld", false);
			AddCity("valencia", "/val", false);
			AddCity("vancouver, BC", "/van", false);
			AddCity("venezuela", "/ccs", false);
			AddCity("venice / veneto", "/vce", false);
			AddCity("ventura county", "/oxr", false);
			AddCity("vermont", "/brl", false);
			AddCity("victoria", "/vic", false);
			AddCity("vienna", "/vie", false);
			AddCity("vietnam", "/vtn", false);
			AddCity("visalia-tulare", "/vis", false);
			AddCity("waco", "/wco", false);
			AddCity("washington, DC", "/wdc", false);
			AddCity("watertown", "/wtn", false);
			AddCity("wellington", "/wll", false);
			AddCity("wenatchee", "/wen", false);
			AddCity("west palm beach", "/wpb", false);
			AddCity("west virginia (old)", "/wva", false);
			AddCity("western KY", "/wky", false);
			AddCity("western maryland", "/wmd", false);
			AddCity("western massachusetts", "/wma", false);
			AddCity("western slope", "/gjt", false);
			AddCity("wheeling, WV", "/whl", false);
			AddCity("wichita", "/wic", false);
			AddCity("wichita falls", "/wtf", false);
			AddCity("wilmington, NC", "/wnc", false);
			AddCity("windsor", "/wsr", false);
			AddCity("winnipeg", "/win", false);
			AddCity("winston-salem", "/wsl", false);
			AddCity("worcester / central MA", "/wor", false);
			AddCity("wyoming", "/wyo", false);
			AddCity("yakima", "/yak", false);
			AddCity("york, PA", "/yrk", false);
			AddCity("youngstown", "/yng", false);
			AddCity("yucatan", "/yuc", false);
			AddCity("yuma", "/yum", false);
			AddCity("zurich", "/zur", false);
		}

		/// <summary>
		/// Creates the "Select Cities" tab with a full-size checkbox tree. The click handler is
		/// registered before the tree is filled, and Build_CityList runs last.
		/// </summary>
		public void PrepareControls_Treeview()
		{
			ExtDesk_TabPage currPage = CreateTabPage("Select Cities");
			ExtDesk_Layout layout = currPage.OpenLayout();
			ctlTreeCity = layout.CreateTreeView(currPage.Width, currPage.Height);
			ctlTreeCity.Dock = DockStyle.Fill;
			ctlTreeCity.CheckBoxes = true;
			// Clears the tree before filling it, so every node comes from the Build_CityList call
			// that follows.
			ctlTreeCity.Nodes.Clear();
			ctlTreeCity.RegisterTreeNodeMouseClick(OnClick_CityNode);
			Build_CityList();
		}

		/// <summary>
		/// Sends a request to strUrl and writes the reply body into strOut. The method is compared
		/// case-insensitively, so "post" and "POST" both send strRequest as the body, and any other
		/// method string leaves the request with its default method. strMethod must not be null,
		/// because ToUpper is called on it.
		/// </summary>
		public void Scrap_Keyword(string strUrl, string strMethod, string strRequest, ref string strOut)
		{
			try
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				HttpWebRequest wrq = (HttpWebRequest)WebRequest.Create(strUrl);
				// The 10000 ms timeout applies to getting the response.
				wrq.Timeout = 10000;
				if (strMethod.ToUpper() == "POST")
				{
					wrq.KeepAlive = true;
					wrq.Expect = "";
					wrq.Accept = "*/*";
					wrq.AllowAutoRedirect = true;
					wrq.Method = "POST";
					// ContentLength is taken from the encoded bytes, not the string length. For
					// example, "é" is one character but two UTF-8 bytes, so a request of "é" sends
					// ContentLength 2.
					byte[] data = System.Text.Encoding.UTF8.GetBytes(strRequest);
					wrq.ContentLength = data.Length;
					wrq.ContentType = "text/xml";
					// The length must be set before the request stream is opened. Exactly that
					// many bytes are then written and the stream is closed before the response is
					// requested.
					Stream stream = wrq.GetRequestStream();
					stream.Write(data, 0, data.Length);
					stream.Close();
				}
				StreamReader sr = new StreamReader(((HttpWebResponse)wrq.GetResponse()).GetResponseStream());
				// Overwrites strOut only on success. On any caught WebException, the caller keeps
				// whatever strOut held before.
				strOut = sr.ReadToEnd();
				sr.Close();
			}
			catch (WebException ex)
			{
				// Only HTTP protocol errors, where the server answered with an error status, show
				// a message with that status code. Other WebException cases such as timeouts
				// return silently.
				if (ex.Status == WebExceptionStatus.ProtocolError)
				{
					HttpWebResponse errorResp = (HttpWebResponse)ex.Response;
					MessageBox.Show("Status Response Code: " + errorResp.StatusCode.ToString());
				}
			}
		}
	}
}
