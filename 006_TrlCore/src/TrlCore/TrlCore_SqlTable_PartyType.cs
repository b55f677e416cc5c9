/*
 * Describes a lookup table of party types, where each row holds an identity key, a name, a short
 * code and a boolean flag, and seeds it. Load chooses one list of code and name pairs by the
 * global nation code and passes each pair to Load_Detail, which reinitializes the row, sets the
 * name and code, and inserts it. Identity insert is never enabled here, so the database assigns
 * every PartyTypeId. Unlike the other two tables, SetTableInfo registers no database and leaves
 * RegisteredDatabasesOnly unset.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	/// <summary>Party types.</summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_PartyType : TrlCore_SqlTable
	{
		/// <summary>
		/// Load_Detail never sets PartyIsFECApproved, so seeded rows carry whatever value the
		/// descriptor holds after SqlInitialize.
		/// </summary>
		protected ExtCore_DescBool _PartyIsFECApproved;
		protected ExtCore_DescInteger _PartyTypeId;
		protected ExtCore_DescString _PartyType;
		protected ExtCore_DescString _PartyTypeCode;

		public const int _ID_PartyIsFECApproved = 8434;
		public const int _ID_PartyType = 17486;
		public const int _ID_PartyTypeCode = 17487;
		public const int _ID_PartyTypeId = 17488;
		public const string _CL_PartyIsFECApproved = "CL008434";
		public const string _CL_PartyType = "CL017486";
		public const string _CL_PartyTypeCode = "CL017487";
		public const string _CL_PartyTypeId = "CL017488";

		/// <summary>
		/// Every instance of this class shares this object, which is separate from the static
		/// instances of the other table classes.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public new TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}
		public override ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}
		[ColumnDescriptor]
		public ExtCore_DescBool PartyIsFECApproved
		{
			get
			{
				if (_PartyIsFECApproved == null) _PartyIsFECApproved = CreateDescBool(_ID_PartyIsFECApproved, _CL_PartyIsFECApproved, "PartyIsFECApproved");
				return (_PartyIsFECApproved);
			}
		}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger PartyTypeId
		{
			get
			{
				// Load never writes Data on this descriptor, unlike the organization type seeding,
				// so every id comes from the database.
				if (_PartyTypeId == null) _PartyTypeId = CreateDescInteger_Identity(_ID_PartyTypeId, _CL_PartyTypeId, "PartyTypeId");
				return (_PartyTypeId);
			}
		}
		[ColumnDescriptor]
		public ExtCore_DescString PartyType
		{
			get
			{
				if (_PartyType == null) _PartyType = CreateDescString(_ID_PartyType, _CL_PartyType, "PartyType", 50);
				return (_PartyType);
			}
		}
		[ColumnDescriptor]
		public ExtCore_DescString PartyTypeCode
		{
			get
			{
				// The 3 passed here matches the widest codes below. Shorter codes such as FF are
				// stored as given.
				if (_PartyTypeCode == null) _PartyTypeCode = CreateDescString(_ID_PartyTypeCode, _CL_PartyTypeCode, "PartyTypeCode", 3);
				return (_PartyTypeCode);
			}
		}

		public TrlCore_SqlTable_PartyType(TrlCore_Context context)
			: base(context)
		{
			return;
		}
		public TrlCore_SqlTable_PartyType(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
			return;
		}
		public TrlCore_SqlTable_PartyType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
			return;
		}
		public TrlCore_SqlTable_PartyType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
			return;
		}

		/// <summary>
		/// Does nothing here, because each descriptor is built by its own getter on first access.
		/// </summary>
		public override void CreateDescriptors()
		{
			return;
		}
		[AutoUpdate]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Follows the same pattern as the other tables: public properties plus all instance
			// fields, which picks up the four protected descriptor fields and leaves out static
			// and constant fields.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
		/// <summary>
		/// Rows are inserted one at a time with no try block, so a failing insert stops the load
		/// partway. This method does not remove the rows inserted before the failure.
		/// </summary>
		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Only one branch runs per load. Any code other than GB or IE falls to default, and so
			// does a null code, because a C# switch on a null string matches no case label.
			switch (context.@global.NationCode)
			{

				// Seven rows, with codes of two or three characters.
				case "GB":
					{
						/* http://www.politics.co.uk/reference/uk-political-parties-list */
						/* https://www.electoralcommission.org.uk/our-work/our-online-database-registered-political-parties */
						Load_Detail(sqlconn, "CRV", "Conservative Party");
						Load_Detail(sqlconn, "LP", "Labour Party");
						Load_Detail(sqlconn, "LIB", "Lib Dem");
						Load_Detail(sqlconn, "UKI", "United Kingdom Independence Party");
						Load_Detail(sqlconn, "GRE", "Green Party");
						Load_Detail(sqlconn, "BNP", "BNP");
						Load_Detail(sqlconn, "IND", "Independent");
						break;
					}
				// Twenty rows. Codes such as LIB and IND also appear in other branches with
				// different names, but those branches never run in the same load.
				case "IE":
					{
						/* All currently registered parties with the Registrar of Political Parties. */
						/* Last Updated: 22 October 2013 */
						Load_Detail(sqlconn, "FF", "Fianna Fáil");
						Load_Detail(sqlconn, "FG", "Fine Gael");
						Load_Detail(sqlconn, "LP", "Labour Party");
						Load_Detail(sqlconn, "GRN", "Green Party");
						Load_Detail(sqlconn, "SF", "Sinn Féin");
						Load_Detail(sqlconn, "PD", "Progressive Democrats");
						Load_Detail(sqlconn, "IND", "Independents");
						Load_Detail(sqlconn, "LIB", "Libertas");
						Load_Detail(sqlconn, "SOC", "Socialist Party");
						Load_Detail(sqlconn, "WP", "Workers Party");
						Load_Detail(sqlconn, "CPI", "Communist Party of Ireland");
						Load_Detail(sqlconn, "OTH", "Other parties");
						Load_Detail(sqlconn, "CSP", "Christian Solidarity Party");
						Load_Detail(sqlconn, "EIR", "Eirigi");
						Load_Detail(sqlconn, "IRS", "Irish Republican Socialist Party");
						Load_Detail(sqlconn, "RSF", "Republican Sinn Féin");
						Load_Detail(sqlconn, "SWP", "Socialist Workers' Party");
						Load_Detail(sqlconn, "FRR", "Fathers Rights-Responsibility Party");
						Load_Detail(sqlconn, "UPP", "United People's Party");
						Load_Detail(sqlconn, "UIP", "United Irish");
						break;
					}
				// Any other nation code lands here and inserts 50 rows, whose codes follow the
				// block comment below in the same order.
				default:
					{
						/* American political parties */

						/* http://www.fec.gov/finance/disclosure/ref/CandPtySup.shtml */

						/* Candidate/Committee Party Codes 
						 * 
						 * AIC-American Independent Conservative 
						 * AIP-American Independent Party 
						 * AMP-American Party 
						 * APF-AMERICAN PEOPLE'S FREEDOM PARTY 
						 * CIT-Citizens' Party 
						 * CMD-Commandments Party (Removed) 
						 * CMP-Commonwealth Party of the U.S. 
						 * COM-Communist Party (Old Doc was "M") 
						 * CRV-Conservative Party 
						 * CST-Constitutional 
						 * D/C-Democratic/Conservative 
						 * DEM-Democratic Party 
						 * DFL-Democratic-Farm-Labor 
						 * FLP-Freedom Labor Party 
						 * GRE-Green Party (Added) 
						 * GWP-George Wallace Party 
						 * HRP-Human Rights Party 
						 * IAP-Independent American Party (Added) 
						 * ICD-Independent Conserv. Democratic 
						 * IGD-Industrial Government Party 
						 * IND-Independent 
						 * LAB-U.S. Labor Party 
						 * LBL-Liberal Party 
						 * LBR-Labor Party 
						 * LBU-Liberty Union Party 
						 * LFT-Less Federal Taxes 
						 * LIB-Libertarian 
						 * LRU-La Raza Unida 
						 * NAP-Prohibition Party 
						 * NDP-National Democratic Party 
						 * NLP-Natural Law Party 
						 * NNE-None 
						 * OTH-Other (Added) 
						 * PAF-Peace and Freedom 
						 * PFD-Peace Freedom Party 
						 * POP-People Over Politics 
						 * PPD-Protest, Progress, Dignity 
						 * PPY-People's Party 
						 * REF-Reform Party  
						 * REP-Republican Party 
						 * RTL-Right to Life 
						 * RUP-Raza Unida Party (Removed / redundant with LRU) 
						 * SLP-Socialist Labor Party 
						 * SUS-Socialist Party U.S.A. 
						 * SWP-Socialist Workers Party 
						 * THD-Theo-Dem 
						 * TWR-Taxpayers Without Representation (Removed) 
						 * TX -Taxpayers (Old Doc was "TXT") 
						 * UNK-Unknown 
						 * USP-U.S. People's Party */

						Load_Detail(sqlconn, "AIC", "American Independent Conservative");
						Load_Detail(sqlconn, "AIP", "American Independent Party");
						Load_Detail(sqlconn, "AMP", "American Party");
						Load_Detail(sqlconn, "APF", "American PEOPLE'S FREEDOM PARTY");
						Load_Detail(sqlconn, "CIT", "Citizens' Party");
						// Notes such as (Removed) and (Added) are part of the stored name, so
						// these rows are still inserted like any other.
						Load_Detail(sqlconn, "CMD", "Commandments Party (Removed)");
						Load_Detail(sqlconn, "CMP", "Commonwealth Party of the U.S.");
						Load_Detail(sqlconn, "COM", "Communist Party (Old Doc was \"M\")");
						Load_Detail(sqlconn, "CRV", "Conservative Party");
						Load_Detail(sqlconn, "CST", "Constitutional");
						// D/C counts the slash as a character, so it is three characters like the
						// letter codes.
						Load_Detail(sqlconn, "D/C", "Democratic/Conservative");
						Load_Detail(sqlconn, "DEM", "Democratic Party");
						Load_Detail(sqlconn, "DFL", "Democratic-Farm-Labor");
						Load_Detail(sqlconn, "FLP", "Freedom Labor Party");
						Load_Detail(sqlconn, "GRE", "Green Party (Added)");
						Load_Detail(sqlconn, "GWP", "George Wallace Party");
						Load_Detail(sqlconn, "HRP", "Human Rights Party");
						Load_Detail(sqlconn, "IAP", "Independent American Party (Added)");
						Load_Detail(sqlconn, "ICD", "Independent Conserv. Democratic");
						Load_Detail(sqlconn, "IGD", "Industrial Government Party");
						Load_Detail(sqlconn, "IND", "Independent");
						Load_Detail(sqlconn, "LAB", "U.S. Labor Party");
						Load_Detail(sqlconn, "LBL", "Liberal Party");
						Load_Detail(sqlconn, "LBR", "Labor Party");
						Load_Detail(sqlconn, "LBU", "Liberty Union Party");
						Load_Detail(sqlconn, "LFT", "Less Federal Taxes");
						Load_Detail(sqlconn, "LIB", "Libertarian");
						Load_Detail(sqlconn, "LRU", "La Raza Unida");
						Load_Detail(sqlconn, "NAP", "Prohibition Party ");
						Load_Detail(sqlconn, "NDP", "National Democratic Party");
						Load_Detail(sqlconn, "NLP", "Natural Law Party");
						Load_Detail(sqlconn, "NNE", "None");
						Load_Detail(sqlconn, "OTH", "Other (Added)");
						Load_Detail(sqlconn, "PAF", "Peace and Freedom");
						Load_Detail(sqlconn, "PFD", "Peace Freedom Party");
						Load_Detail(sqlconn, "POP", "People Over Politics");
						Load_Detail(sqlconn, "PPD", "Protest, Progress, Dignity");
						Load_Detail(sqlconn, "PPY", "People's Party");
						Load_Detail(sqlconn, "REF", "Reform Party");
						Load_Detail(sqlconn, "REP", "Republican Party");
						Load_Detail(sqlconn, "RTL", "Right to Life");
						Load_Detail(sqlconn, "RUP", "Raza Unida Party (Removed / redundant with LRU)");
						Load_Detail(sqlconn, "SLP", "Socialist Labor Party");
						Load_Detail(sqlconn, "SUS", "Socialist Party U.S.A.");
						Load_Detail(sqlconn, "SWP", "Socialist Workers Party");
						Load_Detail(sqlconn, "THD", "Theo-Dem");
						Load_Detail(sqlconn, "TWR", "Taxpayers Without Representation (Removed)");
						// This code is T, X and a trailing space, which keeps it at three
						// characters. A lookup by code must match that exact string, including the
						// space.
						Load_Detail(sqlconn, "TX ", "Taxpayers (Old Doc was \"TXT\")");
						Load_Detail(sqlconn, "UNK", "Unknown");
						Load_Detail(sqlconn, "USP", "U.S. People's Party");
						break;
					}
			}
			return;
		}
		/// <summary>
		/// SqlInitialize runs first for every row, then the name and code are set and the row is
		/// inserted. The id and the flag are left untouched.
		/// </summary>
		public void Load_Detail(ExtCore_SqlConn sqlconn, string strCode, string strName)
		{
			SqlInitialize();
			PartyType.Text = strName;
			PartyTypeCode.Text = strCode;
			SqlInsert(sqlconn);
		}
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		public override void SetTableInfo()
		{
			// Nothing here limits which databases may hold this table, in contrast to the other
			// two tables, which set RegisteredDatabasesOnly and register one database each.
			TableName = "TB017485";
			TableId = 17485;
			ViewName = "viewPartyType";
			DisplayName = "Party Type";
			SymbolicName = "PartyType";
			TriggersSupplied = true;
			// SqlInitialize comes last so that it runs after every setting above.
			SqlInitialize();
		}
	}
}
