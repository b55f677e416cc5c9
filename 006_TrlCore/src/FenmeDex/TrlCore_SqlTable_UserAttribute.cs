using System;

using System.Data;
using System.Data.SqlClient;

namespace TrlCore
{
    [ExtCore.AutoUpdate()]
    [ExtCore.SqlTableAttribute()]
    public class TrlCore_SqlTable_UserAttribute : ExtCore.ExtCore_SqlTable_UserAttribute
    {
        /// <summary>
        /// Working table that DefineFolder and DefineItem add rows to. It is only set while Load or
        /// UpgradeContents runs, so those two methods cannot be called on their own.
        /// </summary>
        private TrlCore_SqlTable_UserAttribute sqluserattribute;

        public                    TrlCore_Context         context
            { get { return (TrlCore_Context)base.context;   } }

        public override ExtCore.ExtCore_SqlTableStaticData StaticData
            { get { return _StaticData;                   } }
        static private readonly   ExtCore.ExtCore_SqlTableStaticData
                                                            _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        public new                TrlCore_SqlDatabase     sqldatabase
            { get { return (TrlCore_SqlDatabase)base.sqldatabase; }
              set { base.sqldatabase = (ExtCore.ExtCore_SqlDatabase)value; }
        }

        // ********** constructors and overloads **********

        public TrlCore_SqlTable_UserAttribute(TrlCore_Context   context)
            : base                                             (context)
        {
        }

        public TrlCore_SqlTable_UserAttribute(TrlCore_Context   context,                            bool flgSelect)
            : base                                             (context,                            flgSelect)
        {
        }

        public TrlCore_SqlTable_UserAttribute(TrlCore_Context   context, ExtCore.ExtCore_SqlDatabase sqldatabase)
            : base                                             (context,                  sqldatabase)
        {
        }

        public TrlCore_SqlTable_UserAttribute(TrlCore_Context   context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base                                             (context,                  sqldatabase,flgSelect)
        {
        }

		/// <summary>
		/// The current time is taken but not used, so this override makes no change to the table.
		/// </summary>
		public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
		{
			DateTime    dtThis = DateTime.Now;
		}

		// //// ***** methods and functions *****

        public void     DefineFolder        (int intParentKey, int intAttributeKey, string strName)
        {
            sqluserattribute.SqlInitialize(                     );
            sqluserattribute.AttributeKey.Data =  intAttributeKey                 ;
            if (intParentKey != 0)
            {
                sqluserattribute.ParentKey.Data   =  intParentKey                  ;
            }
            sqluserattribute.Name.Text         =  strName                         ;
            sqluserattribute.IsFolder.Data     =  true                            ;
            sqluserattribute.CreateDataRow(                     );
        }

        /// <summary>
        /// Same as DefineFolder but IsFolder is not set, so the row keeps whatever default
        /// SqlInitialize gives it. Versions 1 and 2 use only this method, so every entry there,
        /// folders included, is created this way.
        /// </summary>
        public void     DefineItem          (int intParentKey, int intAttributeKey, string strName)
        {
            sqluserattribute.SqlInitialize(                     );
            sqluserattribute.AttributeKey.Data =  intAttributeKey                 ;
            if (intParentKey != 0)
            {
                sqluserattribute.ParentKey.Data   =  intParentKey                  ;
            }
            sqluserattribute.Name.Text         =  strName                         ;
            sqluserattribute.CreateDataRow(                     );
        }

		/// <summary>
		/// Only the latest layout is used for both a new database and an upgrade. Older versions
		/// are kept for reference and are not called here.
		/// </summary>
		public void 	DefineSystemContents					(ExtCore.ExtCore_SqlConn  sqlconn)
		{
			DefineSystemContents_Version5					(sqlconn);
		}
		
		/// <summary>
		/// First layout, where the top level holds Application Access, Email and Auto-Responders,
		/// Security and System Management.
		/// </summary>
		public void 	DefineSystemContents_Version1			(ExtCore.ExtCore_SqlConn  sqlconn)
		{
            string      strRegistryAttributeName;    // registry attribute name as defined in xTbAttribute that is generally program dependent

            // The display name of the contact folder comes from the registry, with "Voter" as the
            // default, so it can differ per database.
            strRegistryAttributeName                        =   new ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase, true).GetRegistry(sqlconn, 0, 44477, "Voter");

													DefineItem(0		,9152,"Application Access"				);
        													DefineItem(9152		,9151,"Calendar"							);
        													DefineItem(9151		,9214,"Data"								);
        													DefineItem(9214		,9150,"Allow Read Access"					);
        													DefineItem(9214		,9177,"Allow Write Access"					);
        											DefineItem(9152		,9154,"Contribution"						);
        											DefineItem(9154		,9203,"Data"								);
        											DefineItem(9203		,9155,"Allow Read Access"					);
        											DefineItem(9203		,9156,"Allow Write Access"					);
        											DefineItem(9152		,9162,"Financial"							);
        											DefineItem(9162		,9197,"Data"								);
        											DefineItem(9197		,9161,"Allow Read Access"					);
        											DefineItem(9197		,9159,"Allow Write Access"					);
        											DefineItem(9152		,9153,strRegistryAttributeName				);
        											DefineItem(9153		,9206,"Activities"							);
        											DefineItem(9206		,9213,"Allow Sending of Individual Email"	);
        											DefineItem(9206		,9179,"Allow Updating of Log Dates"			);
        											DefineItem(9206		,9190,"Allow Add/Edit of Attributes"		);
        											DefineItem(9206		,9201,"Allow Add/Edit of Ethnicity"			);
        											DefineItem(9206		,9200,"Allow Add/Edit of Group"				);
        											DefineItem(9206		,9199,"Allow Add/Edit of Issue"				);
        											DefineItem(9206		,9202,"Allow Add/Edit of Party"				);
        											DefineItem(9206		,9209,"Allow Add/Edit of Role"				);
        											DefineItem(9206		,9198,"Allow Add/Edit of Support"			);
        											DefineItem(9206		,9196,"Allow Add/Edit of Volunteer"			);
        											DefineItem(9153		,9207,"Data"								);
        											DefineItem(9207		,9160,"Allow Read Access"					);
        											DefineItem(9207		,9157,"Allow Write Access"					);
        											DefineItem(9152		,9194,"Polling"								);
        											DefineItem(9194		,9216,"Data"								);
        											DefineItem(9216		,9210,"Allow Read Access"					);
        											DefineItem(9216		,9204,"Allow Write Access"					);
													DefineItem(0		,9158,"Email and Auto-Responders"			);
        													DefineItem(9158		,9186,"Notify on Donation"					);        
        													DefineItem(9158		,9184,"Notify on Signup Email Only"			);        
        													DefineItem(9158		,9181,"Notify on Signup (Short Form)"		);        
        													DefineItem(9158		,9182,"Notify on Signup with Groups"		);        
        													DefineItem(9158		,9185,"Notify on Signup Self Built Form (aka PostBack)"		);        
        													DefineItem(9158		,9183,"Notify on Event Signup"				);        
        													DefineItem(9158		,9180,"Notify on New Purchase (Shopping Cart Invoice)"		);
        													DefineItem(9158		,9208,"Receive Mass Email Drafts"			);        
        													DefineItem(9158		,9187,"Allow Sending of Mass Email"			);        
													DefineItem(0		,9192,"Security"							);
        													DefineItem(9192		,9215,"Data"								);
        													DefineItem(9215		,9193,"Allow Read Access"					);
        													DefineItem(9215		,9195,"Allow Write Access"					);
													DefineItem(0		,9188,"System Management"					);
        													DefineItem(9188		,9178,"Allow Mass Updates"					);
        													DefineItem(9188		,9189,"Allow Data Import"					);
        													DefineItem(9188		,9191,"Allow Data Export"					);
		}

		/// <summary>
		/// Second layout: everything except email notifications moves under one top-level Security
		/// entry, and several keys change parents, for example 9188 turns from System Management
		/// into Web Services.
		/// </summary>
		public void 	DefineSystemContents_Version2			(ExtCore.ExtCore_SqlConn  sqlconn)
		{
            string      strRegistryAttributeName;    // registry attribute name as defined in xTbAttribute that is generally program dependent
			
			strRegistryAttributeName						=	new ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase, true).GetRegistry(sqlconn, 0, 44477, "Voter");

    											DefineItem(0		,9211,"Security"							);
    													DefineItem(9211		,9152,"Applications"						);
    													DefineItem(9152		,9151,"Calendar"							);
    													DefineItem(9151		,9214,"Data"								);
    													DefineItem(9214		,9150,"Allow Read Access"					);
    													DefineItem(9214		,9177,"Allow Write Access"					);
    											DefineItem(9152		,9219,"Email"								);
    											DefineItem(9219		,9229,"Activities"							);
    											DefineItem(9229		,9213,"Allow Sending of Individual Email"	);
    											DefineItem(9229		,9187,"Allow Sending of Mass Email"			);
    											DefineItem(9229		,9208,"Receive Mass Email Drafts"			);
    											DefineItem(9152		,9162,"Financial"							);
    											DefineItem(9162		,9197,"Data"								);
    											DefineItem(9197		,9161,"Allow Read Access"					);
    											DefineItem(9197		,9159,"Allow Write Access"					);
    											DefineItem(9152		,9153,strRegistryAttributeName				);
    											DefineItem(9153		,9154,"Contribution"						);
    											DefineItem(9154		,9203,"Data"								);
    											DefineItem(9203		,9155,"Allow Read Access"					);
    											DefineItem(9203		,9156,"Allow Write Access"					);
    											DefineItem(9153		,9206,"Activities"							);
    											DefineItem(9206		,9179,"Allow Updating of Log Dates"			);
    											DefineItem(9206		,9190,"Allow Add/Edit of Attributes"		);
    											DefineItem(9206		,9201,"Allow Add/Edit of Ethnicity"			);
    											DefineItem(9206		,9200,"Allow Add/Edit of Group"				);
    											DefineItem(9206		,9199,"Allow Add/Edit of Issue"				);
    											DefineItem(9206		,9202,"Allow Add/Edit of Party"				);
    											DefineItem(9206		,9209,"Allow Add/Edit of Role"				);
    											DefineItem(9206		,9198,"Allow Add/Edit of Support"			);
    											DefineItem(9206		,9196,"Allow Add/Edit of Volunteer"			);
    											DefineItem(9153		,9207,"Data"								);
    											DefineItem(9207		,9160,"Allow Read Access"					);
    											DefineItem(9207		,9157,"Allow Write Access"					);
    											DefineItem(9152		,9194,"Polling"								);
    											DefineItem(9194		,9216,"Data"								);
    											DefineItem(9216		,9210,"Allow Read Access"					);
    											DefineItem(9216		,9204,"Allow Write Access"					);
    											DefineItem(9152		,9192,"Security Management"					);
    											DefineItem(9192		,9215,"Data"								);
    											DefineItem(9215		,9193,"Allow Read Access"					);
													DefineItem(9215		,9195,"Allow Write Access"					);
    											DefineItem(9211		,9220,"Global"								);
    											DefineItem(9220		,9221,"Activities"							);
    											DefineItem(9221		,9178,"Allow Mass Updates"					);
													DefineItem(9221		,9189,"Allow Data Import"					);
													DefineItem(9221		,9191,"Allow Data Export"					);
    									DefineItem(0		,9158,"Notification by Email"				);
    											DefineItem(9158		,9188,"Web Services"						);
    											DefineItem(9188		,9186,"Notify on Donation"					);        
    											DefineItem(9188		,9184,"Notify on Signup Email Only"			);        
    											DefineItem(9188		,9181,"Notify on Signup (Short Form)"		);        
    											DefineItem(9188		,9182,"Notify on Signup with Groups"		);        
    											DefineItem(9188		,9185,"Notify on Signup Self Built Form (aka PostBack)"		);        
    											DefineItem(9188		,9183,"Notify on Event Signup"				);        
													DefineItem(9188		,9180,"Notify on New Purchase (Shopping Cart Invoice)"		);
		}

		/// <summary>
		/// Third layout, the first to mark folders with DefineFolder, adding the Text and Start
		/// Page branches.
		/// </summary>
		public void 	DefineSystemContents_Version3			(ExtCore.ExtCore_SqlConn  sqlconn)
		{
            string      strRegistryAttributeName;    // registry attribute name as defined in xTbAttribute that is generally program dependent
			
			strRegistryAttributeName						=	new ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase, true).GetRegistry(sqlconn, 0, 44477, "Voter");
			
    											DefineFolder(0		,9211,"Security"							);
    													DefineFolder(9211	,9152,"Applications"						);
    													DefineFolder(9152	,9151,"Calendar"							);
    													DefineFolder(9151	,9214,"Data"								);
    													DefineItem	(9214	,9150,"Allow Read Access"					);
    													DefineItem	(9214	,9177,"Allow Write Access"					);
    											DefineFolder(9152	,9219,"Email"								);
    											DefineFolder(9219	,9229,"Activities"							);
    											DefineItem	(9229	,9213,"Allow Sending of Individual Email"	);
    											DefineItem	(9229	,9187,"Allow Sending of Mass Email"			);
    											DefineItem	(9229	,9208,"Receive Mass Email Drafts"			);
    											DefineFolder(9152	,9162,"Financial"							);
    											DefineFolder(9162	,9197,"Data"								);
    											DefineItem	(9197	,9161,"Allow Read Access"					);
    											DefineItem	(9197	,9159,"Allow Write Access"					);
    											DefineFolder(9152	,9153,strRegistryAttributeName				);
    											DefineFolder(9153	,9154,"Contribution"						);
    											DefineFolder(9154	,9203,"Data"								);
    											DefineItem	(9203	,9155,"Allow Read Access"					);
    											DefineItem	(9203	,9156,"Allow Write Access"					);
    											DefineFolder(9153	,9206,"Activities"							);
    											DefineItem	(9206	,9179,"Allow Updating of Log Dates"			);
    											DefineItem	(9206	,9190,"Allow Add/Edit of Attributes"		);
    											DefineFolder(9153	,9207,"Data"								);
    											DefineItem	(9207	,9160,"Allow Read Access"					);
    											DefineItem	(9207	,9157,"Allow Write Access"					);
    											DefineFolder(9152	,9194,"Polling"								);
    											DefineFolder(9194	,9216,"Data"								);
    											DefineItem	(9216	,9210,"Allow Read Access"					);
    											DefineItem	(9216	,9204,"Allow Write Access"					);
    											DefineFolder(9152	,9192,"Security Management"					);
    											DefineFolder(9192	,9215,"Data"								);
    											DefineItem	(9215	,9193,"Allow Read Access"					);
														DefineItem	(9215	,9195,"Allow Write Access"					);
											DefineFolder(9152	,50824,"Text"									);
											DefineFolder(50824	,50825,"Activities"								);
											DefineItem	(50825	,50827,"Allow Sending of Individual Texts"			);
											DefineItem	(50825	,50826,"Allow Sending of Mass Texts"				);
											DefineItem	(50825	,50828,"Receive Mass Text Drafts"					);
    											DefineFolder(9211	,9220,"Global"								);
    											DefineFolder(9220	,9221,"Activities"							);
    											DefineItem	(9221	,9178,"Allow Mass Updates"					);
														DefineItem	(9221	,9189,"Allow Data Import"					);
														DefineItem	(9221	,9191,"Allow Data Export"					);
											DefineFolder(9211	,47984,"Start Page"								);
											DefineItem	(47984	,47985,"Suppress Start Page humor"					);
    									DefineFolder(0		,9158,"Notification by Email"				);
    											DefineFolder(9158	,9188,"Web Services"						);
    											DefineItem	(9188	,9186,"Notify on Donation"					);        
    											DefineItem	(9188	,9184,"Notify on Signup Email Only"			);        
    											DefineItem	(9188	,9181,"Notify on Signup (Short Form)"		);        
    											DefineItem	(9188	,9182,"Notify on Signup with Groups"		);        
    											DefineItem	(9188	,9185,"Notify on Signup Self Built Form (aka PostBack)"		);        
    											DefineItem	(9188	,9183,"Notify on Event Signup"				);        
															DefineItem	(9188	,9180,"Notify on New Purchase (Shopping Cart Invoice)"		);
		}

		/// <summary>
		/// Fourth layout: the contact folder gets the fixed name "Contact" instead of the registry
		/// value, and a Time Log branch is added under Calendar.
		/// </summary>
		public void 	DefineSystemContents_Version4			(ExtCore.ExtCore_SqlConn  sqlconn)
		{
			// The registry table is created but its result is not read; the contact name is fixed
			// in this layout.
			new		ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase,true);
			
    											DefineFolder(0		,9211,"Security"							);
    													DefineFolder(9211	,9152,"Applications"						);
    													DefineFolder(9152	,9151,"Calendar"							);
    													DefineFolder(9151	,9214,"Data"								);
    													DefineItem	(9214	,9150,"Allow Read Access"					);
    													DefineItem	(9214	,9177,"Allow Write Access"					);
    													DefineFolder(9151	,53751,"Time Log"							);
    													DefineFolder(53751	,53753,"Activities"							);
    													DefineItem	(53753	,53754,"Allow Approval"						);
    													DefineFolder(53751	,53748,"Data"								);
    													DefineItem	(53748	,53749,"Allow Read Access"					);
    													DefineItem	(53748	,53750,"Allow Write Access"					);
    											DefineFolder(9152	,9219,"Email"								);
    											DefineFolder(9219	,9229,"Activities"							);
    											DefineItem	(9229	,9213,"Allow Sending of Individual Email"	);
    											DefineItem	(9229	,9187,"Allow Sending of Mass Email"			);
    											DefineItem	(9229	,9208,"Receive Mass Email Drafts"			);
    											DefineFolder(9152	,9162,"Financial"							);
    											DefineFolder(9162	,9197,"Data"								);
    											DefineItem	(9197	,9161,"Allow Read Access"					);
    											DefineItem	(9197	,9159,"Allow Write Access"					);
    											DefineFolder(9152	,9153,"Contact"								);
    											DefineFolder(9153	,9154,"Contribution"						);
    											DefineFolder(9154	,9203,"Data"								);
    											DefineItem	(9203	,9155,"Allow Read Access"					);
    											DefineItem	(9203	,9156,"Allow Write Access"					);
    											DefineFolder(9153	,9206,"Activities"							);
    											DefineItem	(9206	,9179,"Allow Updating of Log Dates"			);
    											DefineItem	(9206	,9190,"Allow Add/Edit of Attributes"		);
    											DefineFolder(9153	,9207,"Data"								);
    											DefineItem	(9207	,9160,"Allow Read Access"					);
    											DefineItem	(9207	,9157,"Allow Write Access"					);
    											DefineFolder(9152	,9194,"Polling"								);
    											DefineFolder(9194	,9216,"Data"								);
    											DefineItem	(9216	,9210,"Allow Read Access"					);
    											DefineItem	(9216	,9204,"Allow Write Access"					);
    											DefineFolder(9152	,9192,"Security Management"					);
    											DefineFolder(9192	,9215,"Data"								);
    											DefineItem	(9215	,9193,"Allow Read Access"					);
														DefineItem	(9215	,9195,"Allow Write Access"					);
											DefineFolder(9152	,50824,"Text"									);
											DefineFolder(50824	,50825,"Activities"								);
											DefineItem	(50825	,50827,"Allow Sending of Individual Texts"			);
											DefineItem	(50825	,50826,"Allow Sending of Mass Texts"				);
											DefineItem	(50825	,50828,"Receive Mass Text Drafts"					);
    											DefineFolder(9211	,9220,"Global"								);
    											DefineFolder(9220	,9221,"Activities"							);
    											DefineItem	(9221	,9178,"Allow Mass Updates"					);
														DefineItem	(9221	,9189,"Allow Data Import"					);
														DefineItem	(9221	,9191,"Allow Data Export"					);
											DefineFolder(9211	,47984,"Start Page"								);
											DefineItem	(47984	,47985,"Suppress Start Page humor"					);
    									DefineFolder(0		,9158,"Notification by Email"				);
    											DefineFolder(9158	,9188,"Web Services"						);
    											DefineItem	(9188	,9186,"Notify on Donation"					);        
    											DefineItem	(9188	,9184,"Notify on Signup Email Only"			);        
    											DefineItem	(9188	,9181,"Notify on Signup (Short Form)"		);        
    											DefineItem	(9188	,9182,"Notify on Signup with Groups"		);        
    											DefineItem	(9188	,9185,"Notify on Signup Self Built Form (aka PostBack)"		);        
    											DefineItem	(9188	,9183,"Notify on Event Signup"				);        
															DefineItem	(9188	,9180,"Notify on New Purchase (Shopping Cart Invoice)"		);
		}

		/// <summary>
		/// Current layout, adding the System Gallery branch and the Weekly Insights Report item.
		/// Key 47984 keeps its key but is renamed from "Start Page" to "Other", so upgrades rename
		/// it in place.
		/// </summary>
		public void 	DefineSystemContents_Version5			(ExtCore.ExtCore_SqlConn  sqlconn)
		{
			new		ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase,true);
			
    											DefineFolder(0		,9211,"Security"							);
    													DefineFolder(9211	,9152,"Applications"						);
    													DefineFolder(9152	,9151,"Calendar"							);
    													DefineFolder(9151	,9214,"Data"								);
    													DefineItem	(9214	,9150,"Allow Read Access"					);
    													DefineItem	(9214	,9177,"Allow Write Access"					);
    													DefineFolder(9151	,53751,"Time Log"							);
    													DefineFolder(53751	,53753,"Activities"							);
    													DefineItem	(53753	,53754,"Allow Approval"						);
    													DefineFolder(53751	,53748,"Data"								);
    													DefineItem	(53748	,53749,"Allow Read Access"					);
    													DefineItem	(53748	,53750,"Allow Write Access"					);
    											DefineFolder(9152	,9219,"Email"								);
    											DefineFolder(9219	,9229,"Activities"							);
    											DefineItem	(9229	,9213,"Allow Sending of Individual Email"	);
    											DefineItem	(9229	,9187,"Allow Sending of Mass Email"			);
    											DefineItem	(9229	,9208,"Receive Mass Email Drafts"			);
    											DefineFolder(9152	,9162,"Financial"							);
    											DefineFolder(9162	,9197,"Data"								);
    											DefineItem	(9197	,9161,"Allow Read Access"					);
    											DefineItem	(9197	,9159,"Allow Write Access"					);
    											DefineFolder(9152	,9153,"Contact"								);
    											DefineFolder(9153	,9154,"Contribution"						);
    											DefineFolder(9154	,9203,"Data"								);
    											DefineItem	(9203	,9155,"Allow Read Access"					);
    											DefineItem	(9203	,9156,"Allow Write Access"					);
    											DefineFolder(9153	,9206,"Activities"							);
    											DefineItem	(9206	,9179,"Allow Updating of Log Dates"			);
    											DefineItem	(9206	,9190,"Allow Add/Edit of Attributes"		);
    											DefineFolder(9153	,9207,"Data"								);
    											DefineItem	(9207	,9160,"Allow Read Access"					);
    											DefineItem	(9207	,9157,"Allow Write Access"					);
    											DefineFolder(9152	,9194,"Polling"								);
    											DefineFolder(9194	,9216,"Data"								);
    											DefineItem	(9216	,9210,"Allow Read Access"					);
    											DefineItem	(9216	,9204,"Allow Write Access"					);
    											DefineFolder(9152	,9192,"Security Management"					);
    											DefineFolder(9192	,9215,"Data"								);
    											DefineItem	(9215	,9193,"Allow Read Access"					);
														DefineItem	(9215	,9195,"Allow Write Access"					);
											DefineFolder(9152	,54000,"System Gallery"							);
											DefineFolder(54000	,54001,"Data"									);
											DefineItem	(54001	,54002,"Allow Read Access"						);
											DefineItem	(54001	,54003,"Allow Write Access"						);
											DefineFolder(9152	,50824,"Text"									);
											DefineFolder(50824	,50825,"Activities"								);
											DefineItem	(50825	,50827,"Allow Sending of Individual Texts"			);
											DefineItem	(50825	,50826,"Allow Sending of Mass Texts"				);
											DefineItem	(50825	,50828,"Receive Mass Text Drafts"					);
    											DefineFolder(9211	,9220,"Global"								);
    											DefineFolder(9220	,9221,"Activities"							);
    											DefineItem	(9221	,9178,"Allow Mass Updates"					);
														DefineItem	(9221	,9189,"Allow Data Import"					);
														DefineItem	(9221	,9191,"Allow Data Export"					);
											DefineFolder(9211	,47984,"Other"								);
											// Key 47985 is reused with a new name, so upgrading a
											// database that had the Start Page item renames that
											// row rather than adding a new one.
											DefineItem	(47984	,47985,"Allow online viewing of your SybeTro invoices"					);
    									DefineFolder(0		,9158,"Notification by Email"				);
    											DefineFolder(9158	,9188,"Web Services"						);
    											DefineItem	(9188	,9186,"Notify on Donation"					);        
    											DefineItem	(9188	,9184,"Notify on Signup Email Only"			);        
    											DefineItem	(9188	,9181,"Notify on Signup (Short Form)"		);        
    											DefineItem	(9188	,9182,"Notify on Signup with Groups"		);        
    											DefineItem	(9188	,9185,"Notify on Signup Self Built Form (aka PostBack)"		);        
    											DefineItem	(9188	,9183,"Notify on Event Signup"				);        
														DefineItem	(9188	,9180,"Notify on New Purchase (Shopping Cart Invoice)"		);
														DefineItem	(9188	,54122,"Weekly Insights Report"							);
		}
		public override void            Load(ExtCore.ExtCore_SqlConn
                                                            sqlconn)
        {
            sqluserattribute                        =   new TrlCore_SqlTable_UserAttribute(context);
            sqluserattribute.sqldatabase              =   sqldatabase;
            sqluserattribute.SelectAll(             );
            sqluserattribute.CreateDataTable(       );

            // Every entry is first built in memory, then written row by row in the order it was
            // defined, so a parent row is always inserted before its children.
            DefineSystemContents						(sqlconn);
            
            // Identity insert is switched on so the fixed AttributeKey values are stored as given;
            // the upgrade code matches rows by these keys.
            sqluserattribute.SetIdentityInsert(     sqlconn, true   );

	        try
		        {					
			        for (int intR = 0; intR < sqluserattribute.dtable.Rows.Count; intR++)
				    {
				        sqluserattribute.GetData        (intR);
				        sqluserattribute.SqlInsert      (sqlconn);
			        }
		        }
	        finally
	            {
	                // Identity insert is switched off even when an insert fails, so the connection
	                // is not left with it on.
	                sqluserattribute.SetIdentityInsert  (sqlconn, false);
	            }

            // The field is cleared so DefineFolder and DefineItem cannot be used outside Load or
            // UpgradeContents.
            sqluserattribute                            = null;
        }

        [ExtCore.AutoUpdate()       ]
		public override void            RegisterTableReferences()
        {
        }

		/// <summary>
		/// Brings an existing database in line with the built-in tree: missing keys are inserted,
		/// and existing keys get their name, parent and folder flag updated. All writes share one
		/// transaction opened on the first change.
		/// </summary>
		public override void        	UpgradeContents()
			{
            TrlCore_SqlTable_UserAttribute                  sqluserattribute_Test;
				bool							flgChanged                  ;
				int								intR;
				ExtCore.ExtCore_SqlConn								sqlconn = null;
		
				sqluserattribute_Test                       =   new TrlCore_SqlTable_UserAttribute(context);

				sqluserattribute_Test.SelectAll(            );
				// The loaded table is the current database content that the built-in tree is
				// compared against. The connection passed is still null at this point.
				sqluserattribute_Test.SqlLoad(    sqlconn   );

				sqluserattribute                            =   new TrlCore_SqlTable_UserAttribute(context);
				sqluserattribute.SelectAll(                 );
				sqluserattribute.CreateDataTable(           );

				// The built-in tree is built only in memory into sqluserattribute; nothing is
				// written to the database by this call.
				DefineSystemContents						(sqlconn);
		
				for 	(intR = 0; intR < sqluserattribute.dtable.Rows.Count; intR++)
					{
						sqluserattribute.GetData                    (intR);
						// The built-in table is matched to the stored table by AttributeKey alone,
						// so a key defined here is taken as the same entry in every existing
						// database; reusing a key for a different entry overwrites that entry's
						// name, parent and folder flag on upgrade.
						sqluserattribute_Test.FindRow               (sqluserattribute.AttributeKey.Data);
						if  ( sqluserattribute_Test.drow == null)
							{
								sqluserattribute_Test.SqlInitialize         ();
								sqluserattribute_Test.AttributeKey.Data       = sqluserattribute.AttributeKey.Data     ;
								sqluserattribute_Test.Name.Text               = sqluserattribute.Name.Text;
                                if  ( sqluserattribute.ParentKey.Data   != 0)
                                {
                                    sqluserattribute_Test.ParentKey.Data      = sqluserattribute.ParentKey.Data;
                                }
								sqluserattribute_Test.IsFolder.Data           = sqluserattribute.IsFolder.Data         ;

								// The connection stays null until the first insert or update is
								// needed, so a database that already matches gets no transaction,
								// no dropped constraints and no dropped triggers. Once opened, the
								// same connection carries every later change.
								if	( sqlconn == null)
									{
										// Constraints are dropped before the transaction and
										// triggers after it begins; both are recreated in the
										// closing block only when a connection was opened.
										sqluserattribute_Test.DeleteConstraints     (null      );
										sqluserattribute_Test.BeginTran             (ref sqlconn);
										sqluserattribute_Test.DeleteTrigger_All     (sqlconn   );
										sqluserattribute_Test.SetIdentityInsert(sqlconn, true);
									}
									
								sqluserattribute_Test.SqlInsert             (sqlconn   );
								// The inserted row is also added to the loaded table, so a later
								// FindRow for the same key finds it and a key defined twice gets
								// an update, not a second insert.
								sqluserattribute_Test.CreateDataRow         (          );
							}
						else
							{
                                flgChanged                              =   false;

                                sqluserattribute_Test.Name.AssignIfDifferent    ( sqluserattribute.Name, ref flgChanged     );
                                
                                // A top-level entry is stored with a null ParentKey, not zero. An
                                // entry moved to the top level must have its parent cleared
                                // explicitly, since AssignIfDifferent is not used for the zero
                                // case here.
                                if  ( sqluserattribute.ParentKey.Data == 0)
                                {
                                    if  ( sqluserattribute_Test.ParentKey.NullValue == false)
                                    {
                                        sqluserattribute_Test.ParentKey.NullValue   = true;
                                        flgChanged                                  = true;
                                    }
                                }
                                else
                                {
                                    sqluserattribute_Test.ParentKey.AssignIfDifferent   ( sqluserattribute.ParentKey, ref flgChanged);
                                }
                                sqluserattribute_Test.IsFolder.AssignIfDifferent    (sqluserattribute.IsFolder      , ref flgChanged);

								// Only entries whose name, parent or folder flag differ are
								// written, so rerunning the upgrade on a current database writes
								// nothing.
								if (flgChanged)
									{
										if	( sqlconn == null)
											{
												sqluserattribute_Test.DeleteConstraints     (null      );
												sqluserattribute_Test.BeginTran             (ref sqlconn);
												sqluserattribute_Test.DeleteTrigger_All     (sqlconn   );
												sqluserattribute_Test.SetIdentityInsert(sqlconn, true);
											}
													
										// Entries present in the database but absent from the
										// built-in tree are never deleted or changed by this loop.
										sqluserattribute_Test.SqlUpdate         (sqlconn, sqluserattribute_Test.AttributeKey.Data);
									}
							}
					}

				// This block runs only when some change opened the transaction; it restores
				// identity insert, constraints and triggers before committing.
				if	( sqlconn != null)
					{
						sqluserattribute_Test.SetIdentityInsert     (sqlconn, false);
						sqluserattribute_Test.CreateConstraints     (sqlconn, false);
						sqluserattribute_Test.CreateTrigger_All     (sqlconn        );
						// If any insert or update throws, control never reaches here, so the
						// transaction is neither committed nor rolled back in this method.
						sqluserattribute_Test.CommitTran            (ref sqlconn    );
					}

                sqluserattribute                                    =   null;
			}
	}
}
