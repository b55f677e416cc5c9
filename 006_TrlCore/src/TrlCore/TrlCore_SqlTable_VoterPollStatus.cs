/*
 * Maps the two-column table TB050278, an integer identity key and a status text of up to 255
 * characters, and seeds it with ten fixed status rows. Each column descriptor is built lazily on
 * first access from a numeric id and a matching string label. Load_Detail reuses one instance for
 * every row: it reinitializes, fills both descriptors, then inserts. Load wraps all these inserts
 * in identity-insert mode so the supplied key values are stored as given, and a finally block
 * switches the mode off again even if an insert throws. SetTableInfo sets the table, view and
 * display names, and a single static StaticData object is shared by every instance.
 */
using System;
using System.Data.SqlClient;
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    // VoterPollStatusId - INT
    // VoterPollStatus   - VARCHAR(255)

    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_VoterPollStatus : TrlCore_SqlTable
    {
        /// <summary>
        /// These backing fields stay null until the matching property getter first runs, so code in
        /// this class should go through the properties.
        /// </summary>
        protected ExtCore_DescInteger _VoterPollStatusId;                                    // INT
        protected ExtCore_DescString _VoterPollStatus;                                       // VARCHAR(255)

        /// <summary>
        /// Each numeric id is paired with a column label built from the same number, for example
        /// 50280 with "CL050280", so keep both constants of a pair in step.
        /// </summary>
        public const int _ID_VoterPollStatus = 50280;                                         // VARCHAR(255)
        public const int _ID_VoterPollStatusId = 50279;                                       // INT

        public const string _CL_VoterPollStatus = "CL050280";                                 // VARCHAR(255)
        public const string _CL_VoterPollStatusId = "CL050279";                               // INT

        /// <summary>
        /// Hides the base property and returns the same object typed as TrlCore_Context, so callers
        /// need no cast.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }                  // new context
        /// <summary>
        /// Returns the one static instance from the bottom of the class, so every instance of this
        /// table reports the same static data.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterPollStatusId {                                        // INT
            get {
                if (_VoterPollStatusId == null)
                {
                    // Created on the first read only; later reads return the same descriptor, so
                    // values set through it persist until the next SqlInitialize.
                    _VoterPollStatusId = CreateDescInteger_Identity(_ID_VoterPollStatusId, _CL_VoterPollStatusId, "VoterPollStatusId");
                }
                return _VoterPollStatusId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString VoterPollStatus {                                           // VARCHAR(255)
            get {
                if (_VoterPollStatus == null)
                {
                    // The length argument 255 matches the VARCHAR(255) column width.
                    _VoterPollStatus = CreateDescString(_ID_VoterPollStatus, _CL_VoterPollStatus, "VoterPollStatus", 255);
                }
                return _VoterPollStatus;
            }
        }

        /// <summary>
        /// Constructor for TrlCore_SqlTable_VoterPollStatus
        /// </summary>
        /// <param name="context"></param>
        public TrlCore_SqlTable_VoterPollStatus(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_VoterPollStatus(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_VoterPollStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_VoterPollStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {

        }

        public override void DefineConstraints()
        {

        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Public, non-public and instance flags together make the result include the protected
            // backing fields along with the public members.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert must be on before the inserts, because every row supplies its own
            // key value instead of letting the database assign one.
            SetIdentityInsert(sqlconn, true);
            try {
                
                // Rows go in in the listed order, not in key order; each call overwrites the same
                // two descriptors before inserting.
                Load_Detail(sqlconn, 43115, "Completed");               // Completed (76)
                Load_Detail(sqlconn, 43114, "Conducting Poll");         // Conducting Poll (76)
                Load_Detail(sqlconn, 43116, "Decline");                 // Decline (76)
                Load_Detail(sqlconn, 43113, "Dialing");                 // Dialing (76)
                Load_Detail(sqlconn, 44406, "Disconnected");            // Disconnected (76)
                Load_Detail(sqlconn, 50281, "Left to Call");            // Left to Call (76)
                Load_Detail(sqlconn, 43118, "No Answer");               // No Answer (76)
                Load_Detail(sqlconn, 43117, "Call Back");               // Call Back (76)
                Load_Detail(sqlconn, 50288, "Voice Mail");              // Voice Mail (76)
                Load_Detail(sqlconn, 44405, "Wrong Number");            // Wrong Number (76)

            } finally {
                SetIdentityInsert(sqlconn, false);
            }
        }

        /// <summary>
        /// Detail Load routine for table [TB050278]:Contact Poll Status
        /// </summary>
        /// <param name="sqlconn"></param>
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intVoterPollStatusId, string strStatus)
        {
            // Runs on every row before the columns are set, so the same object can be reused for
            // each of Load's inserts.
            SqlInitialize();

            VoterPollStatusId.Data = intVoterPollStatusId;                         // INT
            VoterPollStatus.Text = strStatus;                                      // VARCHAR(255)

            SqlInsert(sqlconn);
        }


        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // The table name is "TB" followed by the six-digit TableId, 50278 giving TB050278.
            TableName = "TB050278";                                                                  // Table Name {idb 'TB' + 'xxxxxx'}
            TableId = 50278;                                                                              // MetaData Id {SmallInt}
            ViewName = "viewContactPollStatus";                                                     // View Name (80) {VIRTUAL}
            SymbolicName = "ContactPollStatus";                                                       // Symbolic Constant Name (50) {VIRTUAL}
            DisplayName = "Contact Poll Status";                                                      // Display Name (local language) (80)
            TriggersSupplied = true;                                                             // Triggers Code Supplied {Compiled}
            TableBuildType = 45808;                                                              // Build Type (ExtBuildType) {ImpCode.Transfer}
            // Called last, after all the names and ids above have been assigned.
            SqlInitialize();
        }


        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


        public override void UpgradeContents()
        {
            // Delegates all content upgrading to the license-based routine.
            UpgradeContents_FromLicense();
        }



    } // TrlCore_SqlTable_VoterPollStatus Class
} // Namespace
