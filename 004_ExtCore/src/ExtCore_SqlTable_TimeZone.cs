/*
 * Defines a database table of time zones whose rows pair an integer key with a system time zone
 * identifier, a display label and a fixed offset from UTC in hours. Each column is exposed as a
 * descriptor object that its property getter creates on first read and caches in a protected
 * field, so one instance keeps a single descriptor per column. Load seeds the table by calling
 * Load_Detail once per zone while identity insert is switched on. Load_Detail reuses this instance
 * to fill the four descriptors and insert one row. GetTimeZoneInfo turns the row currently held
 * into a TimeZoneInfo, preferring the system zone and falling back to a fixed-offset zone built
 * from the stored offset.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_TimeZone : ExtCore_SqlTable
    {
        // ****** protected data *******
        protected ExtCore_DescDecimal _GMTOffset;
        /// <summary>
        /// Like _GMTOffset, these backing fields stay null until their property is first read. Code
        /// inside the class should go through the properties, not the fields, or it can meet a null
        /// descriptor.
        /// </summary>
        protected ExtCore_DescInteger _TimeZoneId;
        protected ExtCore_DescString _TimeZoneDisplayName;
        protected ExtCore_DescString _TimeZoneName;

        // ****** Context Property ********
        public new ExtCore_Context context { get { return base.context; }}

        // ****** StaticData Property ********
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        // ****** descriptors ********
        public const int _ID_GMTOffset = 47991;
        /// <summary>
        /// Each descriptor id is passed as the first argument to the matching Create call in its
        /// property getter, so changing a value here changes the id that getter uses.
        /// </summary>
        public const int _ID_TimeZoneDisplayName = 47989;
        public const int _ID_TimeZoneId = 47988;
        public const int _ID_TimeZoneName = 47987;

        // ****** clientids ********
        public const string _CL_GMTOffset = "CL047991";
        /// <summary>
        /// The getters also write these client-id strings out as literals rather than reading these
        /// constants, so editing a constant here does not change what a getter passes.
        /// </summary>
        public const string _CL_TimeZoneDisplayName = "CL047989";
        public const string _CL_TimeZoneId = "CL047988";
        public const string _CL_TimeZoneName = "CL047987";

        /// <summary>
        /// ColumnDescriptor marks each property that exposes a column. These are public instance
        /// properties, so they are among the properties that GetReflectionInfo returns.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal GMTOffset
        {
            get
            {
                // The descriptor is created once, on first access, from this column's id, client
                // id and name, and is cached afterwards. That is why a value set through
                // GMTOffset.Data in Load_Detail sits on the same object that GetTimeZoneInfo later
                // reads.
                if ( _GMTOffset == null ) { _GMTOffset = CreateDescDecimal( _ID_GMTOffset,"CL047991","GMTOffset",2); }
                return _GMTOffset;
            }
        }

        /// <summary>
        /// The key is declared as an identity column, yet Load_Detail assigns its value explicitly.
        /// That is why Load wraps all of its inserts in SetIdentityInsert on and off.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger TimeZoneId 
        {
            get
            {
                // Unlike the other getters, this one uses the identity variant of the integer
                // factory, and it passes no size argument.
                if ( _TimeZoneId == null ) { _TimeZoneId = CreateDescInteger_Identity( _ID_TimeZoneId,"CL047988","TimeZoneId"); }
                return _TimeZoneId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString TimeZoneDisplayName
        {
            get
            {
                // Holds the human-readable label. GetTimeZoneInfo also uses it as both the display
                // name and the standard name of the fallback custom zone.
                if ( _TimeZoneDisplayName == null ) { _TimeZoneDisplayName = CreateDescString( _ID_TimeZoneDisplayName,"CL047989","TimeZoneDisplayName",255); }
                return _TimeZoneDisplayName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString TimeZoneName
        {
            get
            {
                // Holds the identifier passed to FindSystemTimeZoneById. The same text becomes the
                // id of the fallback custom zone when no system zone matches.
                if ( _TimeZoneName == null ) { _TimeZoneName = CreateDescString( _ID_TimeZoneName,"CL047987","TimeZoneName",255); }
                return _TimeZoneName;
            }
        }

        // ****** TableReferenceList Property ********
        protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;
        /// <summary>
        /// Static, so every instance of this table class shares one StaticData object instead of
        /// building one each.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Every instance shares this list, and it is returned through _TableReferenceList.
        /// RegisterTableReferences in this class adds nothing to it.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        /// <summary>
        /// The constructors only forward to the base class. The overloads differ in whether a
        /// specific database is supplied and whether flgSelect is passed on.
        /// </summary>
        public ExtCore_SqlTable_TimeZone( ExtCore_Context context ): base( context ) {}
        public ExtCore_SqlTable_TimeZone( ExtCore_Context context, bool flgSelect ): base( context, flgSelect ) {}
        public ExtCore_SqlTable_TimeZone( ExtCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base( context, sqldatabase ) {}
        public ExtCore_SqlTable_TimeZone( ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base( context, sqldatabase, flgSelect ) {}

        // ****** CreateDescriptors ********
        public override void CreateDescriptors()
        {
        }

        // ****** GetReflectionInfo ********
        [AutoUpdate]
        protected override ( PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties with no flags returns the public properties, both instance and static.
            // The field query asks for instance fields of any visibility. Because
            // BindingFlags.Static is left out, the const ids, the client ids, _StaticData and the
            // reference list are not among the fields returned, while the protected descriptor
            // backing fields are. GetType gives the runtime type, so a subclass's members are
            // included as well.
            return ( GetType().GetProperties(),
                     GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) );
        }

        // ****** GetTimeZoneInfo ********
        public TimeZoneInfo GetTimeZoneInfo()
        {
            // The system zone is tried first so that, when the host knows the id, the result
            // carries that zone's own adjustment rules.
            try
            {
                // Only TimeZoneNotFoundException is caught below. Other exceptions from the lookup
                // propagate to the caller, for example ArgumentNullException when Text is null or
                // InvalidTimeZoneException for corrupt zone data.
                return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneName.Text);
            }
            catch ( TimeZoneNotFoundException )
            {
                // The stored hours become whole minutes, and the int cast truncates toward zero.
                // So -4.5 gives -270 minutes (-04:30), 5.75 gives 345 minutes (+05:45) and 13
                // gives 780 minutes (+13:00). A whole-minute value is what CreateCustomTimeZone
                // requires.
                TimeSpan span = new TimeSpan(0, (int)(GMTOffset.Data * 60), 0);
                // This overload builds a zone with a fixed offset and no adjustment rules, so it
                // never shifts for daylight saving. CreateCustomTimeZone throws
                // ArgumentOutOfRangeException if the span falls outside plus or minus 14 hours.
                return TimeZoneInfo.CreateCustomTimeZone(TimeZoneName.Text,span,TimeZoneDisplayName.Text,TimeZoneDisplayName.Text);
            }
        }

        // ****** Load ********
        public override void Load( ExtCore_SqlConn sqlconn )
        {
            // Identity insert is switched on before the first row so that each Load_Detail call
            // can write an explicit TimeZoneId into the identity column.
            SetIdentityInsert(sqlconn,true);
            // The finally block switches identity insert off again even when one of the inserts
            // throws partway through the list.
            try 
            { 
                // Each call inserts one row from four values: the enum value as the key, the
                // offset in hours as a decimal, the system id, and the display label. Offsets are
                // decimals so that fractional hours survive into the multiply-by-60 step in
                // GetTimeZoneInfo.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Dateline_Standard_Time, -12m, "Dateline Standard Time", "(UTC-12:00) International Date Line West" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.UTC_Minus_11, -11m, "UTC-11", "(UTC-11:00) Coordinated Universal Time-11" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Samoa_Standard_Time, -11m, "Samoa Standard Time", "(UTC-11:00) Samoa" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Hawaiian_Standard_Time, -10m, "Hawaiian Standard Time", "(UTC-10:00) Hawaii" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Alaskan_Standard_Time, -9m, "Alaskan Standard Time", "(UTC-09:00) Alaska" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Pacific_Standard_Time_Mexico, -8m, "Pacific Standard Time (Mexico)", "(UTC-08:00) Baja California" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Pacific_Standard_Time, -8m, "Pacific Standard Time", "(UTC-08:00) Pacific Time (US & Canada)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.US_Mountain_Standard_Time, -7m, "US Mountain Time", "(UTC-07:00) Arizona" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Mountain_Standard_Time_Mexico, -7m, "Mountain Standard Time (Mexico)", "(UTC-07:00) Chihuahua, La Paz, Mazatlan" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Mountain_Standard_Time, -7m, "Mountain Standard Time", "(UTC-07:00) Mountain Time (US & Canada)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_America_Standard_Time, -6m, "Central America Standard Time", "(UTC-06:00) Central America" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Standard_Time, -6m, "Central Standard Time", "(UTC-06:00) Central Time (US & Canada)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Standard_Time_Mexico, -6m, "Central Standard Time (Mexico)", "(UTC-06:00) Guadalajara, Mexico City, Monterrey" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Canada_Central_Standard_Time, -6m, "Canada Central Standard Time", "(UTC-06:00) Saskatchewan" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.SA_Pacific_Standard_Time, -5m, "SA Pacific Standard Time", "(UTC-05:00) Bogota, Lima, Quito" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Eastern_Standard_Time, -5m, "Eastern Standard Time", "(UTC-05:00) Eastern Time (US & Canada)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.US_Eastern_Standard_Time, -5m, "US Eastern Standard Time", "(UTC-05:00) Indiana (East)" );
                // A half-hour offset is stored as -4.5m, and the fallback path turns it into a
                // span of -270 minutes.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Venezuela_Standard_Time, -4.5m, "Venezuela Standard Time", "(UTC-04:30) Caracas" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Paraguay_Standard_Time, -4m, "Paraguay Standard Time", "(UTC-04:00) Asuncion" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Atlantic_Standard_Time, -4m, "Atlantic Standard Time", "(UTC-04:00) Atlantic Time (Canada)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Brazilian_Standard_Time, -4m, "Central Brazilian Standard Time", "(UTC-04:00) Cuiaba" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.SA_Western_Standard_Time, -4m, "SA Western Standard Time", "(UTC-04:00) Georgetown, La Paz, Manaus, San Juan" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Pacific_SA_Standard_Time, -4m, "Pacific SA Standard Time", "(UTC-04:00) Santiago" );
                // Here -3.5m becomes -210 minutes, which is -03:30, if the system lookup fails.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Newfoundland_Standard_Time, -3.5m, "Newfoundland Standard Time", "(UTC-03:30) Newfoundland" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.E_South_America_Standard_Time, -3m, "E. South America Standard Time", "(UTC-03:00) Brasilia" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Argentina_Standard_Time, -3m, "Argentina Standard Time", "(UTC-03:00) Buenos Aires" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.SA_Eastern_Standard_Time, -3m, "SA Eastern Standard Time", "(UTC-03:00) Cayenne, Fortaleza" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Greenland_Standard_Time, -3m, "Greenland Standard Time", "(UTC-03:00) Greenland" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Montevideo_Standard_Time, -3m, "Montevideo Standard Time", "(UTC-03:00) Montevideo" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.UTC_Minus_02, -2m, "UTC-02", "(UTC-02:00) Coordinated Universal Time-02" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Mid_Atlantic_Standard_Time, -2m, "Mid-Atlantic Standard Time", "(UTC-02:00) Mid-Atlantic" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Azores_Standard_Time, -1m, "Azores Standard Time", "(UTC-01:00) Azores" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Cape_Verde_Standard_Time, -1m, "Cape Verde Standard Time", "(UTC-01:00) Cape Verde Is." );
                // A zero offset gives TimeSpan.Zero in the fallback, so that custom zone matches
                // UTC with no rules.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Morocco_Standard_Time, 0m, "Morocco Standard Time", "(UTC) Casablanca" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.UTC, 0m, "UTC", "(UTC) Coordinated Universal Time" );
                // The code argument is exactly what FindSystemTimeZoneById receives. If no system
                // zone has that id, GetTimeZoneInfo returns a fixed zone at the stored 0 offset
                // instead.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.GMT_Standard_Time, 0m, "GMT_Standard Time", "(UTC) Dublin, Edinburgh, Lisbon, London" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Greenwich_Standard_Time, 0m, "Greenwich Standard Time", "(UTC) Monrovia, Reykjavik" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.W_Europe_Standard_Time, 1m, "W. Europe Standard Time", "(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Europe_Standard_Time, 1m, "Central Europe Standard Time", "(UTC+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Romance_Standard_Time, 1m, "Romance Standard Time", "(UTC+01:00) Brussels, Copenhagen, Madrid, Paris" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_European_Standard_Time, 1m, "Central European Standard Time", "(UTC+01:00) Sarajevo, Skopje, Warsaw, Zagreb" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.W_Central_Africa_Standard_Time, 1m, "W. Central Africa Standard Time", "(UTC+01:00) West Central Africa" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Namibia_Standard_Time, 1m, "Namibia Standard Time", "(UTC+01:00) Windhoek" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Jordan_Standard_Time, 2m, "Jordan Standard Time", "(UTC+02:00) Amman" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.GTB_Standard_Time, 2m, "GTB_Standard Time", "(UTC+02:00) Athens, Bucharest" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Middle_East_Standard_Time, 2m, "Middle East Standard Time", "(UTC+02:00) Beirut" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Egypt_Standard_Time, 2m, "Egypt Standard Time", "(UTC+02:00) Cairo" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Syria_Standard_Time, 2m, "Syria Standard Time", "(UTC+02:00) Damascus" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.South_Africa_Standard_Time, 2m, "South Africa Standard Time", "(UTC+02:00) Harare, Pretoria" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.FLE_Standard_Time, 2m, "FLE_Standard Time", "(UTC+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Turkey_Standard_Time, 2m, "Turkey Standard Time", "(UTC+02:00) Istanbul" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Israel_Standard_Time, 2m, "Israel Standard Time", "(UTC+02:00) Jerusalem" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.E_Europe_Standard_Time, 2m, "E. Europe Standard Time", "(UTC+02:00) Minsk" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Arabic_Standard_Time, 3m, "Arabic Standard Time", "(UTC+03:00) Baghdad" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Kaliningrad_Standard_Time, 3m, "Kaliningrad Standard Time", "(UTC+03:00) Kaliningrad" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Arab_Standard_Time, 3m, "Arab Standard Time", "(UTC+03:00) Kuwait, Riyadh" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.E_Africa_Standard_Time, 3m, "E. Africa Standard Time", "(UTC+03:00) Nairobi" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Iran_Standard_Time, 3.5m, "Iran Standard Time", "(UTC+03:30) Tehran" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Arabian_Standard_Time, 4m, "Arabian Standard Time", "(UTC+04:00) Abu Dhabi, Muscat" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Azerbaijan_Standard_Time, 4m, "Azerbaijan Standard Time", "(UTC+04:00) Baku" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Russian_Standard_Time, 4m, "Russian Standard Time", "(UTC+04:00) Moscow, St. Petersburg, Volgograd" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Mauritius_Standard_Time, 4m, "Mauritius Standard Time", "(UTC+04:00) Port Louis" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Georgian_Standard_Time, 4m, "Georgian Standard Time", "(UTC+04:00) Tbilisi" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Caucasus_Standard_Time, 4m, "Caucasus Standard Time", "(UTC+04:00) Yerevan" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Afghanistan_Standard_Time, 4.5m, "Afghanistan Standard Time", "(UTC+04:30) Kabul" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Pakistan_Standard_Time, 5m, "Pakistan Standard Time", "(UTC+05:00) Islamabad, Karachi" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.West_Asia_Standard_Time, 5m, "West Asia Standard Time", "(UTC+05:00) Tashkent" );
                // For this call, TimeZoneName becomes "India Standard Time", TimeZoneDisplayName
                // becomes the "(UTC+05:30) ..." label and GMTOffset becomes 5.5.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.India_Standard_Time, 5.5m, "India Standard Time", "(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Sri_Lanka_Standard_Time, 5.5m, "Sri Lanka Standard Time", "(UTC+05:30) Sri Jayawardenepura" );
                // This quarter-hour offset needs two fractional digits: 5.75 × 60 = 345 minutes in
                // the fallback.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Nepal_Standard_Time, 5.75m, "Nepal Standard Time", "(UTC+05:45) Kathmandu" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Asia_Standard_Time, 6m, "Central Asia Standard Time", "(UTC+06:00) Astana" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Bangladesh_Standard_Time, 6m, "Bangladesh Standard Time", "(UTC+06:00) Dhaka" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Ekaterinburg_Standard_Time, 6m, "Ekaterinburg Standard Time", "(UTC+06:00) Ekaterinburg" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Myanmar_Standard_Time, 6.5m, "Myanmar Standard Time", "(UTC+06:30) Yangon (Rangoon)" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.SE_Asia_Standard_Time, 7m, "SE Asia Standard Time", "(UTC+07:00) Bangkok, Hanoi, Jakarta" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.N_Central_Asia_Standard_Time, 7m, "N. Central Asia Standard Time", "(UTC+07:00) Novosibirsk" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.China_Standard_Time, 8m, "China Standard Time", "(UTC+08:00) Beijing, Chongqing, Hong Kong, Urumqi" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.North_Asia_Standard_Time, 8m, "North Asia Standard Time", "(UTC+08:00) Krasnoyarsk" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Singapore_Standard_Time, 8m, "Singapore Standard Time", "(UTC+08:00) Kuala Lumpur, Singapore" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.W_Australia_Standard_Time, 8m, "W. Australia Standard Time", "(UTC+08:00) Perth" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Taipei_Standard_Time, 8m, "Taipei Standard Time", "(UTC+08:00) Taipei" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Ulaanbaatar_Standard_Time, 8m, "Ulaanbaatar Standard Time", "(UTC+08:00) Ulaanbaatar" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.North_Asia_East_Standard_Time, 9m, "North Asia East Standard Time", "(UTC+09:00) Irkutsk" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Tokyo_Standard_Time, 9m, "Tokyo Standard Time", "(UTC+09:00) Osaka, Sapporo, Tokyo" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Korea_Standard_Time, 9m, "Korea Standard Time", "(UTC+09:00) Seoul" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Cen_Australia_Standard_Time, 9.5m, "Cen. Australia Standard Time", "(UTC+09:30) Adelaide" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.AUS_Central_Standard_Time, 9.5m, "AUS Central Standard Time", "(UTC+09:30) Darwin" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.E_Australia_Standard_Time, 10m, "E. Australia Standard Time", "(UTC+10:00) Brisbane" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.AUS_Eastern_Standard_Time, 10m, "AUS Eastern Standard Time", "(UTC+10:00) Canberra, Melbourne, Sydney" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.West_Pacific_Standard_Time, 10m, "West Pacific Standard Time", "(UTC+10:00) Guam, Port Moresby" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Tasmania_Standard_Time, 10m, "Tasmania Standard Time", "(UTC+10:00) Hobart" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Yakutsk_Standard_Time, 10m, "Yakutsk Standard Time", "(UTC+10:00) Yakutsk" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Central_Pacific_Standard_Time, 11m, "Central Pacific Standard Time", "(UTC+11:00) Solomon Is., New Caledonia" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Vladivostok_Standard_Time, 11m, "Vladivostok Standard Time", "(UTC+11:00) Vladivostok" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.New_Zealand_Standard_Time, 12m, "New Zealand Standard Time", "(UTC+12:00) Auckland, Wellington" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.UTC_Plus_12, 12m, "UTC+12", "(UTC+12:00) Coordinated Universal Time+12" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Fiji_Standard_Time, 12m, "Fiji Standard Time", "(UTC+12:00) Fiji" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Magadan_Standard_Time, 12m, "Magadan Standard Time", "(UTC+12:00) Magadan" );
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Kamchatka_Standard_Time, 12m, "Kamchatka Standard Time", "(UTC+12:00) Petropavlovsk-Kamchatsky - Old" );
                // At 13 hours this is the largest offset in the list, and -12 at the top is the
                // smallest. Both fall within the plus or minus 14 hour range that
                // CreateCustomTimeZone accepts.
                Load_Detail( sqlconn, ExtCore_Enum_TimeZone.Tonga_Standard_Time, 13m, "Tonga Standard Time", "(UTC+13:00) Nuku'alofa" );
            }
            finally
            { SetIdentityInsert(sqlconn,false); }
        }

        /// <summary>
        /// The parameters map to the columns crosswise by name. strTimeZoneCode goes to
        /// TimeZoneName, the system id, and strTimeZoneName goes to TimeZoneDisplayName, the label.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, ExtCore_Enum_TimeZone timezone, decimal decOffset, string strTimeZoneCode, string strTimeZoneName)
        {
            // SqlInitialize runs at the start of every row, before the four assignments. Load
            // depends on this order because it reuses one instance for all rows.
            SqlInitialize();
            // The enum's underlying integer becomes the key, so the row ids follow the enum's
            // numbering, not the order of the calls in Load.
            TimeZoneId.Data = (int)timezone;
            GMTOffset.Data = decOffset;
            TimeZoneDisplayName.Text = strTimeZoneName;
            TimeZoneName.Text = strTimeZoneCode;
            // The row is written through the caller's connection. Nothing in this method switches
            // identity insert on, so a call from outside Load relies on the caller having done so.
            SqlInsert(sqlconn);
        }

        // ******** RegisterRelatedTables ********
        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
        }

        // ****** RegisterTableReferences ********
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // ****** RegisterViewModels ********
        [AutoUpdate]
        public override void RegisterViewModels()
        {
        }

        // ****** SetTableInfo ********
        public override void SetTableInfo()
        {
            // Sets the table's names and ids. SqlInitialize is called last, after TableName,
            // TableId and the other values have been assigned.
            TableName = ExtCore_TableNames.TimeZone;
            TableId = 47986;
            ViewName = "viewTimeZone";
            DisplayName = "Time Zone";
            SymbolicName = "TimeZone";
            TriggersSupplied = true;
            SkipExport = true;
            SqlInitialize();
        }
    }
}
