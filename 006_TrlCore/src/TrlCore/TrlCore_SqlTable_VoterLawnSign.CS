namespace TrlCore
{
    using ExtCore;
    using System.Collections.Generic;

    //
    // Summary:
    //   Represents the Voter Lawn Sign SQL table.
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_VoterLawnSign : TrlCore_SqlTable
    {
        //
        // Summary:
        //   local class variables
        protected ExtCore_DescBool _InstalledFlag;
        protected ExtCore_DescBool _Process;
        protected ExtCore_DescDateTime _DateChecked;
        protected ExtCore_DescDateTime _DateInstalled;
        protected ExtCore_DescDateTime _DateRemoved;
        protected ExtCore_DescDateTime _DateRequested;
        protected ExtCore_DescInteger _AddressId;
        protected ExtCore_DescInteger _ElectionId;
        protected ExtCore_DescInteger _ManagerId;
        protected ExtCore_DescInteger _Quantity;
        protected ExtCore_DescInteger _SignId;
        protected ExtCore_DescInteger _SignTypeId;
        protected ExtCore_DescInteger _Status;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescString _CD;
        protected ExtCore_DescString _Legacy_City;
        protected ExtCore_DescString _Legacy_County;
        protected ExtCore_DescString _Legacy_LD;
        protected ExtCore_DescString _Legacy_Name;
        protected ExtCore_DescString _Legacy_Nation;
        protected ExtCore_DescString _Note;
        protected ExtCore_DescString _Legacy_PrecinctCode;
        protected ExtCore_DescString _Legacy_PrecinctName;
        protected ExtCore_DescString _Legacy_SD;
        protected ExtCore_DescString _Legacy_State;
        protected ExtCore_DescString _Legacy_Street;
        protected ExtCore_DescString _Legacy_Street2;
        protected ExtCore_DescString _Legacy_Street3;
        protected ExtCore_DescString _Legacy_StreetFraction;
        protected ExtCore_DescString _Legacy_StreetName;
        protected ExtCore_DescString _Legacy_StreetNumber;
        protected ExtCore_DescString _Legacy_VoterWardCode;
        protected ExtCore_DescString _Legacy_ZipCode;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //
        // Summary:
        //   Column descriptor ID constants
        public const int _ID_AddressId = 53931;
        public const int _ID_CD = 41863;
        public const int _ID_Legacy_City = 9966;
        public const int _ID_Legacy_County = 41864;
        public const int _ID_DateChecked = 9959;
        public const int _ID_DateInstalled = 9960;
        public const int _ID_DateRemoved = 43822;
        public const int _ID_DateRequested = 9961;
        public const int _ID_ElectionId = 11094;
        public const int _ID_InstalledFlag = 9969;
        public const int _ID_Legacy_LD = 41865;
        public const int _ID_ManagerId = 9958;
        public const int _ID_Legacy_Name = 10645;
        public const int _ID_Legacy_Nation = 43700;
        public const int _ID_Note = 9962;
        public const int _ID_Legacy_PrecinctCode = 41866;
        public const int _ID_Legacy_PrecinctName = 41867;
        public const int _ID_Process = 42383;
        public const int _ID_Quantity = 48888;
        public const int _ID_Legacy_SD = 43467;
        public const int _ID_SignId = 9956;
        public const int _ID_SignTypeId = 11095;
        public const int _ID_Legacy_State = 9967;
        public const int _ID_Status = 9963;
        public const int _ID_Legacy_Street = 9964;
        public const int _ID_Legacy_Street2 = 9965;
        public const int _ID_Legacy_Street3 = 43464;
        public const int _ID_Legacy_StreetFraction = 43735;
        public const int _ID_Legacy_StreetName = 43465;
        public const int _ID_Legacy_StreetNumber = 43466;
        public const int _ID_TableSection = 10805;
        public const int _ID_VoterId = 9957;
        public const int _ID_Legacy_VoterWardCode = 41868;
        public const int _ID_Legacy_ZipCode = 9968;

        //
        // Summary:
        //   Column descriptor link ID constants
        public const string _CL_AddressId = "CL053931";
        public const string _CL_CD = "CL041863";
        public const string _CL_Legacy_City = "CL009966";
        public const string _CL_Legacy_County = "CL041864";
        public const string _CL_DateChecked = "CL009959";
        public const string _CL_DateInstalled = "CL009960";
        public const string _CL_DateRemoved = "CL043822";
        public const string _CL_DateRequested = "CL009961";
        public const string _CL_ElectionId = "CL011094";
        public const string _CL_InstalledFlag = "CL009969";
        public const string _CL_Legacy_LD = "CL041865";
        public const string _CL_ManagerId = "CL009958";
        public const string _CL_Legacy_Name = "CL010645";
        public const string _CL_Legacy_Nation = "CL043700";
        public const string _CL_Note = "CL009962";
        public const string _CL_Legacy_PrecinctCode = "CL041866";
        public const string _CL_Legacy_PrecinctName = "CL041867";
        public const string _CL_Process = "CL042383";
        public const string _CL_Quantity = "CL048888";
        public const string _CL_Legacy_SD = "CL043467";
        public const string _CL_SignId = "CL009956";
        public const string _CL_SignTypeId = "CL011095";
        public const string _CL_Legacy_State = "CL009967";
        public const string _CL_Status = "CL009963";
        public const string _CL_Legacy_Street = "CL009964";
        public const string _CL_Legacy_Street2 = "CL009965";
        public const string _CL_Legacy_Street3 = "CL043464";
        public const string _CL_Legacy_StreetFraction = "CL043735";
        public const string _CL_Legacy_StreetName = "CL043465";
        public const string _CL_Legacy_StreetNumber = "CL043466";
        public const string _CL_TableSection = "CL010805";
        public const string _CL_VoterId = "CL009957";
        public const string _CL_Legacy_VoterWardCode = "CL041868";
        public const string _CL_Legacy_ZipCode = "CL009968";

        //
        // Summary:
        //   ExtCore_SqlTable support object definitions
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_LawnSignStatus sqllawnsignstatus;
        public TrlCore_SqlTable_SignType sqlsigntype;

        //
        // Summary:
        //   TrlCore_SqlTable support object definitions
        public TrlCore_SqlTable_Address sqladdress;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterCaller;

        //
        // Summary:
        //   Gets the current context
        public new TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        //
        // Summary:
        //   Returns the static data instance
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        //
        // Summary:
        //   Getter for InstalledFlag column descriptor
        [ColumnDescriptor]
        public ExtCore_DescBool InstalledFlag
        {
            // Summary:
            //   Getter for InstalledFlag column descriptor
            get
            {
                if (_InstalledFlag == null)
                {
                    _InstalledFlag = CreateDescBool(_ID_InstalledFlag, _CL_InstalledFlag, "InstalledFlag");
                }
                return _InstalledFlag;
            }
        }

        //
        // Summary:
        //   Getter for Process column descriptor
        [VirtualColumnDescriptor]
        public ExtCore_DescBool Process
        {
            // Summary:
            //   Getter for Process column descriptor
            get
            {
                if (_Process == null)
                {
                    _Process = CreateDescBool(_ID_Process, _CL_Process, "Process");
                    _Process.Derivation = "1";
                }
                return _Process;
            }
        }

        //
        // Summary:
        //   Getter for DateChecked column descriptor
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateChecked
        {
            // Summary:
            //   Getter for DateChecked column descriptor
            get
            {
                if (_DateChecked == null)
                {
                    _DateChecked = CreateDescDateTime(_ID_DateChecked, _CL_DateChecked, "DateChecked");
                }
                return _DateChecked;
            }
        }

        //
        // Summary:
        //   Getter for DateInstalled column descriptor
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateInstalled
        {
            // Summary:
            //   Getter for DateInstalled column descriptor
            get
            {
                if (_DateInstalled == null)
                {
                    _DateInstalled = CreateDescDateTime(_ID_DateInstalled, _CL_DateInstalled, "DateInstalled");
                }
                return _DateInstalled;
            }
        }

        //
        // Summary:
        //   Getter for DateRemoved column descriptor
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateRemoved
        {
            // Summary:
            //   Getter for DateRemoved column descriptor
            get
            {
                if (_DateRemoved == null)
                {
                    _DateRemoved = CreateDescDateTime(_ID_DateRemoved, _CL_DateRemoved, "DateRemoved");
                }
                return _DateRemoved;
            }
        }

        //
        // Summary:
        //   Getter for DateRequested column descriptor
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateRequested
        {
            // Summary:
            //   Getter for DateRequested column descriptor
            get
            {
                if (_DateRequested == null)
                {
                    _DateRequested = CreateDescDateTime(_ID_DateRequested, _CL_DateRequested, "DateRequested");
                }
                return _DateRequested;
            }
        }

        //
        // Summary:
        //   Getter for AddressId column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger AddressId
        {
            // Summary:
            //   Getter for AddressId column descriptor
            get
            {
                if (_AddressId == null)
                {
                    _AddressId = CreateDescInteger(_ID_AddressId, _CL_AddressId, "AddressId");
                    _AddressId.NullAllowed = true;
                }
                return _AddressId;
            }
        }

        //
        // Summary:
        //   Getter for ElectionId column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId
        {
            // Summary:
            //   Getter for ElectionId column descriptor
            get
            {
                if (_ElectionId == null)
                {
                    _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId");
                }
                return _ElectionId;
            }
        }

        //
        // Summary:
        //   Getter for ManagerId column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger ManagerId
        {
            // Summary:
            //   Getter for ManagerId column descriptor
            get
            {
                if (_ManagerId == null)
                {
                    _ManagerId = CreateDescInteger(_ID_ManagerId, _CL_ManagerId, "ManagerId");
                }
                return _ManagerId;
            }
        }

        //
        // Summary:
        //   Getter for Quantity column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger Quantity
        {
            // Summary:
            //   Getter for Quantity column descriptor
            get
            {
                if (_Quantity == null)
                {
                    _Quantity = CreateDescInteger(_ID_Quantity, _CL_Quantity, "Quantity");
                }
                return _Quantity;
            }
        }

        //
        // Summary:
        //   Getter for SignId column descriptor
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger SignId
        {
            // Summary:
            //   Getter for SignId column descriptor
            get
            {
                if (_SignId == null)
                {
                    _SignId = CreateDescInteger_Identity(_ID_SignId, _CL_SignId, "SignId");
                    _SignId.RegisterLink();
                }
                return _SignId;
            }
        }

        //
        // Summary:
        //   Getter for SignTypeId column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger SignTypeId
        {
            // Summary:
            //   Getter for SignTypeId column descriptor
            get
            {
                if (_SignTypeId == null)
                {
                    _SignTypeId = CreateDescInteger(_ID_SignTypeId, _CL_SignTypeId, "SignTypeId");
                }
                return _SignTypeId;
            }
        }

        //
        // Summary:
        //   Getter for Status column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger Status
        {
            // Summary:
            //   Getter for Status column descriptor
            get
            {
                if (_Status == null)
                {
                    _Status = CreateDescInteger(_ID_Status, _CL_Status, "Status");
                }
                return _Status;
            }
        }

        //
        // Summary:
        //   Getter for TableSection column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
        {
            // Summary:
            //   Getter for TableSection column descriptor
            get
            {
                if (_TableSection == null)
                {
                    _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    _TableSection.Size = 2;
                }
                return _TableSection;
            }
        }

        //
        // Summary:
        //   Getter for VoterId column descriptor
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            // Summary:
            //   Getter for VoterId column descriptor
            get
            {
                if (_VoterId == null)
                {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                    _VoterId.NullAllowed = true;
                    _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
                    _VoterId.LabelLong = context.global.VoterTitle + " Id";
                }
                return _VoterId;
            }
        }

        //
        // Summary:
        //   Getter for CD column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString CD
        {
            // Summary:
            //   Getter for CD column descriptor
            get
            {
                if (_CD == null)
                {
                    _CD = CreateDescString(_ID_CD, _CL_CD, "CD", 255);
                }
                return _CD;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_City column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_City
        {
            // Summary:
            //   Getter for Legacy_City column descriptor
            get
            {
                if (_Legacy_City == null)
                {
                    _Legacy_City = CreateDescString(_ID_Legacy_City, _CL_Legacy_City, "Legacy_City", 255);
                }
                return _Legacy_City;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_County column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_County
        {
            // Summary:
            //   Getter for Legacy_County column descriptor
            get
            {
                if (_Legacy_County == null)
                {
                    _Legacy_County = CreateDescString(_ID_Legacy_County, _CL_Legacy_County, "Legacy_County", 255);
                }
                return _Legacy_County;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_LD column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_LD
        {
            // Summary:
            //   Getter for Legacy_LD column descriptor
            get
            {
                if (_Legacy_LD == null)
                {
                    _Legacy_LD = CreateDescString(_ID_Legacy_LD, _CL_Legacy_LD, "Legacy_LD", 255);
                }
                return _Legacy_LD;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_Name column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_Name
        {
            // Summary:
            //   Getter for Legacy_Name column descriptor
            get
            {
                if (_Legacy_Name == null)
                {
                    _Legacy_Name = CreateDescString(_ID_Legacy_Name, _CL_Legacy_Name, "Legacy_Name", 255);
                }
                return _Legacy_Name;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_Nation column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_Nation
        {
            // Summary:
            //   Getter for Legacy_Nation column descriptor
            get
            {
                if (_Legacy_Nation == null)
                {
                    _Legacy_Nation = CreateDescString(_ID_Legacy_Nation, _CL_Legacy_Nation, "Legacy_Nation", 255);
                }
                return _Legacy_Nation;
            }
        }

        //
        // Summary:
        //   Getter for Note column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Note
        {
            // Summary:
            //   Getter for Note column descriptor
            get
            {
                if (_Note == null)
                {
                    _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000, true, false);
                }
                return _Note;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_PrecinctCode column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_PrecinctCode
        {
            // Summary:
            //   Getter for Legacy_PrecinctCode column descriptor
            get
            {
                if (_Legacy_PrecinctCode == null)
                {
                    _Legacy_PrecinctCode = CreateDescString(_ID_Legacy_PrecinctCode, _CL_Legacy_PrecinctCode, "Legacy_PrecinctCode", 255);
                }
                return _Legacy_PrecinctCode;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_PrecinctName column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_PrecinctName
        {
            // Summary:
            //   Getter for Legacy_PrecinctName column descriptor
            get
            {
                if (_Legacy_PrecinctName == null)
                {
                    _Legacy_PrecinctName = CreateDescString(_ID_Legacy_PrecinctName, _CL_Legacy_PrecinctName, "Legacy_PrecinctName", 255, true, false);
                }
                return _Legacy_PrecinctName;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_SD column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_SD
        {
            // Summary:
            //   Getter for Legacy_SD column descriptor
            get
            {
                if (_Legacy_SD == null)
                {
                    _Legacy_SD = CreateDescString(_ID_Legacy_SD, _CL_Legacy_SD, "Legacy_SD", 255);
                }
                return _Legacy_SD;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_State column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_State
        {
            // Summary:
            //   Getter for Legacy_State column descriptor
            get
            {
                if (_Legacy_State == null)
                {
                    _Legacy_State = CreateDescString(_ID_Legacy_State, _CL_Legacy_State, "Legacy_State", 255);
                }
                return _Legacy_State;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_Street column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_Street
        {
            // Summary:
            //   Getter for Legacy_Street column descriptor
            get
            {
                if (_Legacy_Street == null)
                {
                    _Legacy_Street = CreateDescString(_ID_Legacy_Street, _CL_Legacy_Street, "Legacy_Street", 255, true, false);
                }
                return _Legacy_Street;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_Street2 column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_Street2
        {
            // Summary:
            //   Getter for Legacy_Street2 column descriptor
            get
            {
                if (_Legacy_Street2 == null)
                {
                    _Legacy_Street2 = CreateDescString(_ID_Legacy_Street2, _CL_Legacy_Street2, "Legacy_Street2", 255, true, false);
                }
                return _Legacy_Street2;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_Street3 column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_Street3
        {
            // Summary:
            //   Getter for Legacy_Street3 column descriptor
            get
            {
                if (_Legacy_Street3 == null)
                {
                    _Legacy_Street3 = CreateDescString(_ID_Legacy_Street3, _CL_Legacy_Street3, "Legacy_Street3", 255, true, false);
                }
                return _Legacy_Street3;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_StreetFraction column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_StreetFraction
        {
            // Summary:
            //   Getter for Legacy_StreetFraction column descriptor
            get
            {
                if (_Legacy_StreetFraction == null)
                {
                    _Legacy_StreetFraction = CreateDescString(_ID_Legacy_StreetFraction, _CL_Legacy_StreetFraction, "Legacy_StreetFraction", 15);
                }
                return _Legacy_StreetFraction;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_StreetName column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_StreetName
        {
            // Summary:
            //   Getter for Legacy_StreetName column descriptor
            get
            {
                if (_Legacy_StreetName == null)
                {
                    _Legacy_StreetName = CreateDescString(_ID_Legacy_StreetName, _CL_Legacy_StreetName, "Legacy_StreetName", 255);
                }
                return _Legacy_StreetName;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_StreetNumber column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_StreetNumber
        {
            // Summary:
            //   Getter for Legacy_StreetNumber column descriptor
            get
            {
                if (_Legacy_StreetNumber == null)
                {
                    _Legacy_StreetNumber = CreateDescString(_ID_Legacy_StreetNumber, _CL_Legacy_StreetNumber, "Legacy_StreetNumber", 15);
                }
                return _Legacy_StreetNumber;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_VoterWardCode column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_VoterWardCode
        {
            // Summary:
            //   Getter for Legacy_VoterWardCode column descriptor
            get
            {
                if (_Legacy_VoterWardCode == null)
                {
                    _Legacy_VoterWardCode = CreateDescString(_ID_Legacy_VoterWardCode, _CL_Legacy_VoterWardCode, "Legacy_VoterWardCode", 255);
                }
                return _Legacy_VoterWardCode;
            }
        }

        //
        // Summary:
        //   Getter for Legacy_ZipCode column descriptor
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_ZipCode
        {
            // Summary:
            //   Getter for Legacy_ZipCode column descriptor
            get
            {
                if (_Legacy_ZipCode == null)
                {
                    _Legacy_ZipCode = CreateDescString(_ID_Legacy_ZipCode, _CL_Legacy_ZipCode, "Legacy_ZipCode", 255);
                }
                return _Legacy_ZipCode;
            }
        }

        //
        // Summary:
        //   Default constructor
        //
        // Parameters:
        //   context:
        //     = reference to TrlCore_Context object
        public TrlCore_SqlTable_VoterLawnSign(TrlCore_Context context)
            : base(context)
        {
        }

        //
        // Summary:
        //   Constructor with column select flag argument
        //
        // Parameters:
        //   context:
        //     = reference to TrlCore_Context object
        //
        //   flgSelect:
        //     = true to select all columns
        //     = false to not select any columns
        public TrlCore_SqlTable_VoterLawnSign(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        //
        // Summary:
        //   Constructor with alternate database
        //
        // Parameters:
        //   context:
        //     = reference to TrlCore_Context object
        //
        //   sqldatabase:
        //     = alternate database to use
        public TrlCore_SqlTable_VoterLawnSign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        //
        // Summary:
        //   Constructor with alternate database and column select flag argument
        //
        // Parameters:
        //   context:
        //     = reference to TrlCore_Context object
        //
        //   sqldatabase:
        //     = alternate database to use
        //
        //   flgSelect:
        //     = true to select all columns
        //     = false to not select any columns
        public TrlCore_SqlTable_VoterLawnSign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        //
        // Summary:
        //   Corrects data assignment errors
        //
        // Parameters:
        //   sqlconn:
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        //
        // Summary:
        //   Creates the physical column descriptors for the last hard coded columns declared
        public override void CreateDescriptors()
        {
        }

        //
        // Summary:
        //   Creates a table extension
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_VoterLawnSign(this);
            }
        }

        //
        // Summary:
        //   Defines all the constraints used in the table
        public override void DefineConstraints()
        {
            base.DefineConstraint_Foreign(AddressId, "TB044697", "CL044699");
            base.DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
            base.DefineConstraint_Foreign(SignTypeId, "TB011109", "CL011096");
            base.DefinePassiveConstraint_Foreign(Status, "TB052304", "CL052306");
        }

        //
        // Summary:
        //   Defines all the indexes used in the table
        public override void DefineIndexes()
        {
            base.DefineIndex(AddressId);
            base.DefineIndex(VoterId);
        }

        //
        // Summary:
        //   Delete rows for voter in batch
        //
        // Parameters:
        //   sqlparmVoterId:
        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }

        //
        // Summary:
        //   Builds the description field
        public override string GetDescription()
        {
            return sqlvoter.GetFirstLast() + " [" + SignId.Data + "]";
        }

        //
        // Summary:
        //   Returns list of records for a contact
        //
        // Parameters:
        //   intContactId:
        public List<ExtCore_DataRecord> GetRecordsForContact(int intContactId)
        {
            List<ExtCore_DataRecord> lstdatarecords = new List<ExtCore_DataRecord>();

            for (int ix = 0; ix < RowCountGeneric; ix++)
            {
                SetCurrentRecordGeneric(ix);

                if (datarecordCurrent.RecordState != 53469 &&
                    VoterId.Data == intContactId)
                {
                    lstdatarecords.Add(datarecordCurrent);
                }
            }

            return lstdatarecords;
        }

        //
        // Summary:
        //   Gets all properties
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }

        //
        // Summary:
        //   Adds Address table to query as outer join table
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("AddressId", "AddressId")]
        [JoinTableReference("sqladdress")]
        [JoinIdentity("VoterLawnSign_Address")]
        public TrlCore_SqlTable_Address JoinOuter_Address()
        {
            if (sqladdress != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqladdress = new TrlCore_SqlTable_Address(context);
            sqladdress.TableNameAs = "TB044697";
            JoinOuter(53932, sqladdress, AddressId, sqladdress.AddressId);
            return sqladdress;
        }

        //
        // Summary:
        //   Adds Election table to query as outer join table
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ElectionId", "ElectionId")]
        [JoinTableReference("sqlelection")]
        [JoinIdentity("VoterLawnSign_Election")]
        public TrlCore_SqlTable_Election JoinOuter_Election()
        {
            if (sqlelection != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqlelection = new TrlCore_SqlTable_Election(context);
            JoinOuter(54229, sqlelection, ElectionId, sqlelection.ElectionId);
            return sqlelection;
        }

        //
        // Summary:
        //   Adds LawnSignStatus table to query as outer join table
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("Status", "LawnSignStatusId")]
        [JoinTableReference("sqllawnsignstatus")]
        [JoinIdentity("VoterLawnSign_LawnSignStatus")]
        public TrlCore_SqlTable_LawnSignStatus JoinOuter_LawnSignStatus()
        {
            if (sqllawnsignstatus != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqllawnsignstatus = new TrlCore_SqlTable_LawnSignStatus(context);
            JoinOuter(52307, sqllawnsignstatus, Status, sqllawnsignstatus.LawnSignStatusId);
            return sqllawnsignstatus;
        }

        //
        // Summary:
        //   Adds SignType table to query as outer join table
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("SignTypeId", "SignTypeId")]
        [JoinTableReference("sqlsigntype")]
        [JoinIdentity("VoterLawnSign_SignType")]
        public TrlCore_SqlTable_SignType JoinOuter_SignType()
        {
            if (sqlsigntype != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqlsigntype = new TrlCore_SqlTable_SignType(context);
            JoinOuter(47134, sqlsigntype, SignTypeId, sqlsigntype.SignTypeId);
            return sqlsigntype;
        }

        //
        // Summary:
        //   Adds Voter table to query as outer join table
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("VoterLawnSign_Voter")]
        public TrlCore_SqlTable_Voter JoinOuter_Voter()
        {
            if (sqlvoter != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqlvoter = new TrlCore_SqlTable_Voter(context);
            JoinOuter(47135, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }

        //
        // Summary:
        //   Adds Voter table to query as outer join table as primary
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("VoterLawnSign_Voter")]
        [JoinTableNameAs("Voter_Primary")]
        public TrlCore_SqlTable_Voter JoinOuter_Voter_AsPrimary()
        {
            if (sqlvoter != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.TableNameAs = "TB008485";
            JoinOuter(47135, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }

        //
        // Summary:
        //   Defines all outer table joins.
        public override void JoinSearchTables()
        {
            sqladdress = JoinOuter_Address();

            // This voter table instance is referred to as the primary voter, which
            // would be the contact that requested the lawn sign

            sqlvoter = JoinOuter_Voter_AsPrimary();

            // Because the voter object may have multiple addresses, and each address is of a different
            // type, we have to indicate the specific address type we want

            sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";

            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.sqladdressHome.DisplayName += " [Home]";

            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";

            sqlvoter.JoinOuter_RegistrationAddress();
            sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";

            sqlvoter.JoinOuter_WorkAddress();
            sqlvoter.sqladdressWork.DisplayName += " [Work]";

            // Household likely also needed for addresses

            sqlvoter.JoinOuter_Household();

            // Lawn Sign table support

            sqlsigntype = JoinOuter_SignType();
            sqllawnsignstatus = JoinOuter_LawnSignStatus();
            sqlelection = JoinOuter_Election();
        }

        //
        // Summary:
        //   Joins a specific group of tables to this table
        //
        // Parameters:
        //   intJoinTableGroup:
        //     ID of table group to select
        public override void JoinTableGroup(int intJoinTableGroup)
        {
            switch (intJoinTableGroup)
            {
                case 1:
                    JoinTableGroup_1();
                    break;
                case 2:
                    JoinTableGroup_2();
                    break;
                case 3:
                    JoinTableGroup_3();
                    break;
                default:
                    throw new ExtCore_Exception(string.Format("Lawn sign table group {0} not defined.", intJoinTableGroup));
            }
        }

        //
        // Summary:
        //   Joins table group 1
        public void JoinTableGroup_1()
        {
            JoinOuter_Address();

            // Table group joined
            base.TableGroupJoined = 1;
        }

        //
        // Summary:
        //   Joins table group 2
        public void JoinTableGroup_2()
        {
            JoinOuter_Address();
            sqlvoter = JoinOuter_Voter();

            // Table group joined
            base.TableGroupJoined = 2;
        }

        //
        // Summary:
        //   Joins table group 3
        public void JoinTableGroup_3()
        {
            sqlsigntype = JoinOuter_SignType();

            JoinOuter_Address();
            sqlvoter = JoinOuter_Voter();

            // Table group joined
            base.TableGroupJoined = 3;
        }

        //
        // Summary:
        //   Loads the rows to the record buffer filtered for voter
        //
        // Parameters:
        //   sqlconn:
        //     = sql connection to use
        //
        //   intVoterId:
        //     = voter ID to filter for
        public void LoadRowsforVoter(ExtCore_SqlConn sqlconn, int intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            strOrder = _CL_SignId;
            SqlLoad(sqlconn);
        }

        //
        // Summary:
        //   Loads the rows to the record buffer filtered for voter with date sequence ordering
        //
        // Parameters:
        //   sqlconn:
        //     = sql connection to use
        //
        //   intVoterId:
        //     = voter ID to filter for
        public void LoadRowsforVoter_DateSequence(ExtCore_SqlConn sqlconn, int intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SetDateSequenceOrder(SignId);
            SqlLoad(sqlconn);
        }

        //
        // Summary:
        //   Loads the rows to the record buffer filtered for voter and/or address with
        //   datasequence ordering
        //
        // Parameters:
        //   sqlconn:
        //     = sql connection to use
        //
        //   intVoterId:
        //     = voter ID to filter for
        //
        //   intAddressId:
        //     = address ID to filter for
        public void LoadRowsforVoterOrAddress_DateSequence(ExtCore_SqlConn sqlconn, int intVoterId, int intAddressId)
        {
            if (intVoterId == 0 && intAddressId == 0)
            {
                throw new ExtCore_Exception(null);
            }

            if (intVoterId != 0)
            {
                AltWhere(VoterId, "=", intVoterId);
            }

            if (intAddressId != 0)
            {
                AltWhereOr(AddressId, "=", intAddressId);
            }

            SetDateSequenceOrder(SignId);
            SqlLoad(sqlconn);
        }

        //
        // Summary:
        //   Selects a specific column group
        //
        // Parameters:
        //   intSelectColumnGroup:
        //     ID of column group
        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            // Validate ID

            switch (intSelectColumnGroup)
            {
                case 1:
                    SelectColumnGroup_1();
                    return;
                case 2:
                    SelectColumnGroup_2();
                    return;
                case 3:
                    SelectColumnGroup_3();
                    return;
                case 4:
                    SelectColumnGroup_4();
                    return;
                case 5:
                    SelectColumnGroup_5();
                    return;
                case 6:
                    SelectColumnGroup_6();
                    return;
                case 7:
                    SelectColumnGroup_7();
                    return;
                default:

                    throw new ExtCore_Exception(string.Format("Select column group {0} unknown", intSelectColumnGroup));
            }
        }

        //
        // Summary:
        //   Selects column group 1
        public void SelectColumnGroup_1()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(VoterId);

            // Column group selected

            ColumnGroupSelected = 1;
        }

        //
        // Summary:
        //   Selects column group 2
        public void SelectColumnGroup_2()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);

            // Column group selected

            ColumnGroupSelected = 2;
        }

        //
        // Summary:
        //   Selects column group 3
        public void SelectColumnGroup_3()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);
            SelectColumn(DateRequested);
            SelectColumn(DateRemoved);
            SelectColumn(DateChecked);
            SelectColumn(DateInstalled);

            // Address table columns

            SelectColumn(sqladdress.Street);
            SelectColumn(sqladdress.Street2);
            SelectColumn(sqladdress.Street3);
            SelectColumn(sqladdress.City);
            SelectColumn(sqladdress.State);
            SelectColumn(sqladdress.ZipCode);
            SelectColumn(sqladdress.NationCode);

            // Column group selected

            ColumnGroupSelected = 3;
        }

        //
        // Summary:
        //   Selects column group 4
        public void SelectColumnGroup_4()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);
            SelectColumn(DateRequested);
            SelectColumn(DateRemoved);
            SelectColumn(DateChecked);
            SelectColumn(DateInstalled);
            SelectColumn(Quantity);

            // Address table columns

            SelectColumn(sqladdress.Street);
            SelectColumn(sqladdress.Street2);
            SelectColumn(sqladdress.Street3);
            SelectColumn(sqladdress.City);
            SelectColumn(sqladdress.State);
            SelectColumn(sqladdress.ZipCode);
            SelectColumn(sqladdress.NationCode);

            // Voter table columns

            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.PhoneHome);
            SelectColumn(sqlvoter.PhoneCell);
            SelectColumn(sqlvoter.PhoneBus);
            SelectColumn(sqlvoter.PhoneBusDirect);
            SelectColumn(sqlvoter.PhoneAlt);
            SelectColumn(sqlvoter.PhoneAlt2);
            SelectColumn(sqlvoter.EmailAddress);

            // Column group selected

            ColumnGroupSelected = 4;
        }

        //
        // Summary:
        //   Selects column group 5
        public void SelectColumnGroup_5()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);
            SelectColumn(DateRequested);
            SelectColumn(DateRemoved);
            SelectColumn(DateChecked);
            SelectColumn(DateInstalled);

            // Address table columns

            SelectColumn(sqladdress.Street);
            SelectColumn(sqladdress.Street2);
            SelectColumn(sqladdress.Street3);
            SelectColumn(sqladdress.City);
            SelectColumn(sqladdress.State);
            SelectColumn(sqladdress.ZipCode);
            SelectColumn(sqladdress.NationCode);
            SelectColumn(sqladdress.Latitude);
            SelectColumn(sqladdress.Longitude);

            // Column group selected

            ColumnGroupSelected = 5;
        }

        //
        // Summary:
        //   Selects column group 6
        public void SelectColumnGroup_6()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(Quantity);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);

            // Column group selected

            ColumnGroupSelected = 6;
        }

        //
        // Summary:
        //   Selects column group 7
        public void SelectColumnGroup_7()
        {
            // Assure this is the first column group selection

            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }

            // Primary table columns

            SelectColumn(SignId);
            SelectColumn(SignTypeId);
            SelectColumn(Status);
            SelectColumn(VoterId);
            SelectColumn(AddressId);
            SelectColumn(Note);
            SelectColumn(DateRequested);
            SelectColumn(DateRemoved);
            SelectColumn(DateChecked);
            SelectColumn(DateInstalled);
            SelectColumn(Quantity);

            // Sign Type columns

            SelectColumn(sqlsigntype.Description);

            // Address table columns

            SelectColumn(sqladdress.AddressId);
            SelectColumn(sqladdress.Street);
            SelectColumn(sqladdress.Street2);
            SelectColumn(sqladdress.Street3);
            SelectColumn(sqladdress.City);
            SelectColumn(sqladdress.State);
            SelectColumn(sqladdress.ZipCode);
            SelectColumn(sqladdress.NationCode);
            SelectColumn(sqladdress.Latitude);
            SelectColumn(sqladdress.Longitude);

            // Voter table columns

            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.PhoneHome);
            SelectColumn(sqlvoter.PhoneCell);
            SelectColumn(sqlvoter.PhoneBus);
            SelectColumn(sqlvoter.PhoneBusDirect);
            SelectColumn(sqlvoter.PhoneAlt);
            SelectColumn(sqlvoter.PhoneAlt2);
            SelectColumn(sqlvoter.EmailAddress);

            // Column group selected

            ColumnGroupSelected = 7;
        }

        //
        // Summary:
        //   Selects rows for address
        //
        // Parameters:
        //   sqlparmAddressId:
        public string SelectRowsForAddress(ExtCore_SqlParm sqlparmAddressId)
        {
            Where(AddressId, "=", sqlparmAddressId);
            strOrder = _CL_SignId;

            SetSqlSelect();
            return strSql;
        }

        //
        // Summary:
        //   Selects rows for voter
        //
        // Parameters:
        //   sqlparmVoterId:
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            strOrder = _CL_SignId;

            SetSqlSelect();
            return strSql;
        }

        //
        // Summary:
        //   Selects rows for voter or address
        //
        // Parameters:
        //   sqlparmVoterId:
        //     = sql parameter value for voter ID
        //
        //   sqlparmAddressId:
        //     = sql parameter value for address ID
        public string SelectRowsForVoterOrAddress(ExtCore_SqlParm sqlparmVoterId, ExtCore_SqlParm sqlparmAddressId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            WhereOr(AddressId, "=", sqlparmAddressId);

            strOrder = _CL_SignId;
            SetSqlSelect();
            return strSql;
        }

        //
        // Summary:
        //   Sets the default sort order of this object
        public override void SetDefaultOrder()
        {
            SetOrder(Legacy_State, Legacy_City, Legacy_Street, Legacy_Street2, SignId);
        }

        //
        // Summary:
        //   Sets the column descriptor properties.
        public override void SetTableInfo()
        {
            TableName = "TB009955";
            EntityClassName = "ContactLawnSignEntity";
            TableId = 9955;
            ViewName = "viewContactLawnSign";
            SymbolicName = "ContactLawnSign";
            DisplayName = "Contact Lawn Sign";
            TriggersSupplied = true;
            base.SqlInitialize();
        }
    }
}
