namespace TrlCore
{
    using System;
    
    
    [global::ExtCore.AutoUpdateAttribute()]
    [global::ExtCore.SqlTableAttribute()]
    public class TrlCore_SqlTable_VenueSeat : TrlCore_SqlTable
    {
        
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        
        protected ExtCore.ExtCore_DescBool _SeatWheelchairAccessible;
        
        protected ExtCore.ExtCore_DescBool _StatusSold;
        
        protected ExtCore.ExtCore_DescDecimal _xxUnusedLocationX;
        
        protected ExtCore.ExtCore_DescDecimal _xxUnusedLocationY;
        
        protected ExtCore.ExtCore_DescInteger _VenueChartId;
        
        protected ExtCore.ExtCore_DescInteger _VenuePriceLevelId;
        
        protected ExtCore.ExtCore_DescInteger _VenueRowId_PossibleFutureUse;
        
        protected ExtCore.ExtCore_DescInteger _VenueSeatId;
        
        protected ExtCore.ExtCore_DescString _LabelSectionRowSeat;
        
        protected ExtCore.ExtCore_DescString _SeatGuidId;
        
        protected ExtCore.ExtCore_DescString _SeatNote;
        
        protected ExtCore.ExtCore_DescString _SeatNumber;
        
        protected ExtCore.ExtCore_DescString _SeatRow;
        
        protected ExtCore.ExtCore_DescString _SeatSection;
        
        public const int _ID_LabelSectionRowSeat = 52394;
        
        public const int _ID_SeatGuidId = 52325;
        
        public const int _ID_SeatNote = 52184;
        
        public const int _ID_SeatNumber = 52378;
        
        public const int _ID_SeatRow = 52366;
        
        public const int _ID_SeatSection = 52367;
        
        public const int _ID_SeatWheelchairAccessible = 52435;
        
        public const int _ID_StatusSold = 52420;
        
        public const int _ID_VenueChartId = 52327;
        
        public const int _ID_VenuePriceLevelId = 52245;
        
        public const int _ID_VenueRowId_PossibleFutureUse = 52180;
        
        public const int _ID_VenueSeatId = 52176;
        
        public const int _ID_xxUnusedLocationX = 52262;
        
        public const int _ID_xxUnusedLocationY = 52263;
        
        public const string _CL_LabelSectionRowSeat = "CL052394";
        
        public const string _CL_SeatGuidId = "CL052325";
        
        public const string _CL_SeatNote = "CL052184";
        
        public const string _CL_SeatNumber = "CL052378";
        
        public const string _CL_SeatRow = "CL052366";
        
        public const string _CL_SeatSection = "CL052367";
        
        public const string _CL_SeatWheelchairAccessible = "CL052435";
        
        public const string _CL_StatusSold = "CL052420";
        
        public const string _CL_VenueChartId = "CL052327";
        
        public const string _CL_VenuePriceLevelId = "CL052245";
        
        public const string _CL_VenueRowId_PossibleFutureUse = "CL052180";
        
        public const string _CL_VenueSeatId = "CL052176";
        
        public const string _CL_xxUnusedLocationX = "CL052262";
        
        public const string _CL_xxUnusedLocationY = "CL052263";
        
        public int EventId;
        
        public TrlCore_SqlTable_VenueRow xxsqlvenuerow;
        
        public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;
        
        public TrlCore_SqlTable_EventTicket sqleventticket;
        
        public TrlCore_SqlTable_EventSeatStatus sqleventseatStatus;
        
        public const string _CL_xxUnused_LocationX = "CL052177";
        
        public const string _CL_xxUnused_LocationY = "CL052178";
        
        public const int _ID_xxUnused_LocationX = 52177;
        
        public const int _ID_xxUnused_LocationY = 52178;
        
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        
        /// <summary>
        /// struct describing fields in SQL table.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescBool SeatWheelchairAccessible
        {
            get
            {
                if ((this._SeatWheelchairAccessible == null))
                {
                    this._SeatWheelchairAccessible = this.CreateDescBool(_ID_SeatWheelchairAccessible, _CL_SeatWheelchairAccessible, "SeatWheelchairAccessible");
                }
                return this._SeatWheelchairAccessible;
            }
            set
            {
            }
        }
        
        [global::ExtCore.VirtualColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescBool StatusSold
        {
            get
            {
                if ((this._StatusSold == null))
                {
                    this._StatusSold = this.CreateDescBool(_ID_StatusSold, _CL_StatusSold, "StatusSold", GetDerivation_StatusSold);
                }
                return this._StatusSold;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescDecimal xxUnusedLocationX
        {
            get
            {
                if ((this._xxUnusedLocationX == null))
                {
                    this._xxUnusedLocationX = this.CreateDescDecimal(_ID_xxUnusedLocationX, _CL_xxUnusedLocationX, "xxUnusedLocationX", 4);
                }
                return this._xxUnusedLocationX;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescDecimal xxUnusedLocationY
        {
            get
            {
                if ((this._xxUnusedLocationY == null))
                {
                    this._xxUnusedLocationY = this.CreateDescDecimal(_ID_xxUnusedLocationY, _CL_xxUnusedLocationY, "xxUnusedLocationY", 4);
                }
                return this._xxUnusedLocationY;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueChartId
        {
            get
            {
                if ((this._VenueChartId == null))
                {
                    this._VenueChartId = this.CreateDescInteger(_ID_VenueChartId, _CL_VenueChartId, "VenueChartId");
                }
                return this._VenueChartId;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenuePriceLevelId
        {
            get
            {
                if ((this._VenuePriceLevelId == null))
                {
                    this._VenuePriceLevelId = this.CreateDescInteger(_ID_VenuePriceLevelId, _CL_VenuePriceLevelId, "VenuePriceLevelId");
                    this._VenuePriceLevelId.NullAllowed = true;
                }
                return this._VenuePriceLevelId;
            }
        }
        /// <summary>
        /// Possible future use.
        /// </summary>
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueRowId_PossibleFutureUse
        {
            get
            {
                if ((this._VenueRowId_PossibleFutureUse == null))
                {
                    this._VenueRowId_PossibleFutureUse = this.CreateDescInteger(_ID_VenueRowId_PossibleFutureUse, _CL_VenueRowId_PossibleFutureUse, "VenueRowId_PossibleFutureUse");
                    this._VenueRowId_PossibleFutureUse.NullAllowed = true;
                }
                return this._VenueRowId_PossibleFutureUse;
            }
        }
        
        [global::ExtCore.IdentityKeyAttribute()]
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueSeatId
        {
            get
            {
                if ((this._VenueSeatId == null))
                {
                    this._VenueSeatId = this.CreateDescInteger_Identity(_ID_VenueSeatId, _CL_VenueSeatId, "VenueSeatId");
                }
                return this._VenueSeatId;
            }
        }
        
        [global::ExtCore.VirtualColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString LabelSectionRowSeat
        {
            get
            {
                if ((this._LabelSectionRowSeat == null))
                {
                    this._LabelSectionRowSeat = this.CreateDescString(_ID_LabelSectionRowSeat, _CL_LabelSectionRowSeat, "LabelSectionRowSeat", 255, GetDerivation_SectionRowSeat);
                }
                return this._LabelSectionRowSeat;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SeatGuidId
        {
            get
            {
                if ((this._SeatGuidId == null))
                {
                    this._SeatGuidId = this.CreateDescString(_ID_SeatGuidId, _CL_SeatGuidId, "SeatGuidId", 255);
                }
                return this._SeatGuidId;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SeatNote
        {
            get
            {
                if ((this._SeatNote == null))
                {
                    this._SeatNote = this.CreateDescString(_ID_SeatNote, _CL_SeatNote, "SeatNote", 255);
                }
                return this._SeatNote;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SeatNumber
        {
            get
            {
                if ((this._SeatNumber == null))
                {
                    this._SeatNumber = this.CreateDescString(_ID_SeatNumber, _CL_SeatNumber, "SeatNumber", 255);
                }
                return this._SeatNumber;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SeatRow
        {
            get
            {
                if ((this._SeatRow == null))
                {
                    this._SeatRow = this.CreateDescString(_ID_SeatRow, _CL_SeatRow, "SeatRow", 255);
                }
                return this._SeatRow;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SeatSection
        {
            get
            {
                if ((this._SeatSection == null))
                {
                    this._SeatSection = this.CreateDescString(_ID_SeatSection, _CL_SeatSection, "SeatSection", 255);
                }
                return this._SeatSection;
            }
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSeat(TrlCore.TrlCore_Context context) : 
                base(context)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSeat(TrlCore.TrlCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSeat(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSeat(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }
        
        public string BuildSVGVenueMapWithStatus(string strXml)
        {
            string strSeatId;
            int intSeatId;
            bool blnSeatIdConversionError;
            System.DateTime dtsSeatHoldDateTime;
            ExtCore.ExtCore_XmlDocument xmldoc = new ExtCore.ExtCore_XmlDocument(context);
            System.Xml.XmlNodeList nodelist = null;
            xmldoc.LoadXml(strXml);
            nodelist = xmldoc.GetElementsByTagName("circle");
            if ((nodelist.Count > 0))
            {
                foreach (ExtCore.ExtCore_XmlElement node in nodelist)
                {
                    strSeatId = node.GetAttributeString("data-seatid");
                    if ((string.IsNullOrEmpty(strSeatId) == false))
                    {
                        intSeatId = ExtCore.ExtCore_Int32.Parse(context, strSeatId, out blnSeatIdConversionError);
                        if ((intSeatId != 0))
                        {
                            this.FindRow(this.VenueSeatId, intSeatId);
                            if ((this.drow == null))
                            {
                                throw new ExtCore.ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "BuildSVGVenueMapWithStatus", 327);
                            }
                            if ((blnSeatIdConversionError == true))
                            {
                                node.SetAttribute("data-status", "e");
                                node.SetAttribute("class", "seat error");
                            }
                            else
                            {
                                if ((intSeatId == 0))
                                {
                                    node.SetAttribute("data-status", "z");
                                    node.SetAttribute("class", "seat zero");
                                }
                            }
                            if ((this.sqleventseatStatus.CurrentSeatStatusId.Data == 52433))
                            {
                                node.SetAttribute("data-status", "s");
                                node.SetAttribute("class", "seat unavailable");
                            }
                            else
                            {
                                if ((this.StatusSold.Data == true))
                                {
                                    node.SetAttribute("data-status", "s");
                                    node.SetAttribute("class", "seat unavailable");
                                }
                                else
                                {
                                    if ((this.sqleventseatStatus.CurrentSeatHoldDateTime.NullValue == false))
                                    {
                                        dtsSeatHoldDateTime = this.sqleventseatStatus.CurrentSeatHoldDateTime.Data;
                                        // Compare current system time with the time 
                                        // the seat was held.
                                        if ((System.DateTime.Now < dtsSeatHoldDateTime))
                                        {
                                            node.SetAttribute("data-status", "p");
                                            node.SetAttribute("class", "seat pending");
                                        }
                                        else
                                        {
                                            node.SetAttribute("data-status", "a");
                                            node.SetAttribute("class", "seat available");
                                        }
                                    }
                                    else
                                    {
                                        node.SetAttribute("data-status", "a");
                                        node.SetAttribute("class", "seat available");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return xmldoc.XmlToString();
        }
        
        /// <summary>
        /// Perform data integrity checks to correct any data errors.
        /// </summary>
        public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }
        
        /// <summary>
        /// Define constraints for table.
        /// </summary>
        public override void DefineConstraints()
        {
            this.DefineConstraint_Foreign(this.VenuePriceLevelId, "TB052241", "CL052242");
            this.DefineConstraint_Foreign(this.VenueRowId_PossibleFutureUse, "TB052171", "CL052189");
            this.DefineConstraint_Foreign(this.VenueChartId, "TB052204", "CL052212");
        }
        
        /// <summary>
        /// Find row by a column which is stored as GUID. 
        /// </summary>
        public void FindRowByGuid(ExtCore.ExtCore_DescString descstr, string strCode)
        {
            for (int intIndex = 0; (intIndex < this.dtable.Rows.Count); intIndex = (intIndex + 1))
            {
                this.drow = this.dtable.Rows[intIndex];
                if ((this.drow.RowState != System.Data.DataRowState.Deleted))
                {
                    this.GetData();
                    if (this.context.UseQ)
                    {
                        if ((string.Compare(((string)(this.drow[descstr.GridColName])), strCode, true) == 0))
                        {
                            System.Console.WriteLine((("RowState==Deleted id=" + this.VenueSeatId.Data.ToString()) 
                                            + (" - Delete Guid=" + this.SeatGuidId.Text)));
                            this.DeleteCurrentDataRow();
                        }
                    }
                    else
                    {
                        if ((string.Compare(((string)(this.drow[descstr.Name])), strCode, true) == 0))
                        {
                            System.Console.WriteLine((("RowState==Deleted id=" + this.VenueSeatId.Data.ToString()) 
                                            + (" - Delete Guid=" + this.SeatGuidId.Text)));
                            this.DeleteCurrentDataRow();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Query to computate values for virtual column.
        /// </summary>
        public string GetDerivation_SectionRowSeat()
        {
            return ((((("( \'Section: \' + " + this.SeatSection.SqlColName) 
                        + (" + \' Row: \' + " + this.SeatRow.SqlColName)) 
                        + (" + \' Seat: \' + " + this.SeatNumber.SqlColName)) + ")"));
        }
        
        /// <summary>
        /// Query to computate values for virtual column.
        /// </summary>
        public string GetDerivation_StatusSold()
        {
            if ((this.EventId == 0))
            {
                throw new ExtCore.ExtCore_Exception("EventId must be set before using this virtual column", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "GetDerivation_StatusSold", 524);
            }
            string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(this.context, "CL049102", "=", this.EventId);
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL052264", "=", this.VenueSeatId.SqlColName, false);
            return ((("(SELECT COUNT (*) FROM TB049098 WHERE " + strWhere) + ")"));
        }
        
        [global::ExtCore.AutoUpdateAttribute()]
        protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            return new System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>(this.GetType().GetProperties(), this.GetType().GetFields((System.Reflection.BindingFlags.Instance 
                                            | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))));
        }
        
        /// <summary>
        /// Perform kinked join on data table.
        /// </summary>
        public TrlCore_SqlTable_EventSeatStatus JoinOuter_EventSeatStatus()
        {
            if ((this.sqleventseatStatus != null))
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "JoinOuter_EventSeatStatus", 546);
            }
            if ((this.EventId == 0))
            {
                throw new ExtCore.ExtCore_Exception("EventId must be set before using this virtual column", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "JoinOuter_EventSeatStatus", 549);
            }
            string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(this.context, "CL052422", "=", this.EventId);
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL052425", "=", this.VenueSeatId.SqlColName, false);
            this.sqleventseatStatus = new TrlCore_SqlTable_EventSeatStatus(this.context);
            this.JoinOuter(52426, this.sqleventseatStatus, strWhere);
            return this.sqleventseatStatus;
        }
        
        /// <summary>
        /// Perform kinked join on data table.
        /// </summary>
        public TrlCore_SqlTable_EventTicket JoinOuter_EventTicket()
        {
            if ((this.sqleventticket != null))
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "JoinOuter_EventTicket", 568);
            }
            string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(this.context, "CL049102", "=", this.EventId);
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere, "CL052264", "=", this.VenueSeatId.SqlColName, false);
            this.sqleventticket = new TrlCore_SqlTable_EventTicket(this.context);
            this.JoinOuter(52491, this.sqleventticket, strWhere);
            return this.sqleventticket;
        }
        
        /// <summary>
        /// Perform kinked join on data table.
        /// </summary>
        public TrlCore_SqlTable_VenuePriceLevel JoinOuter_VenuePriceLevel()
        {
            if ((this.sqlvenuepricelevel != null))
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSeat.CS", "JoinOuter_VenuePriceLevel", 584);
            }
            string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(this.context, "CL052242", "=", this.VenuePriceLevelId.SqlColName, false);
            this.sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(this.context);
            this.JoinOuter(52369, this.sqlvenuepricelevel, strWhere);
            return this.sqlvenuepricelevel;
        }
        
        /// <summary>
        /// Return JSON call-back string for seat status.
        /// Note that variable EventId as well as some variables stored from the seatstatus
        /// must first be set.
        /// </summary>
        public string JSONCallBackSeatStatus(string strCallBack, string strMessage, bool IsAvailable, bool IsPending)
        {
            string strStatus = "e";
            if ((this.StatusSold.Data == true))
            {
                strStatus = "s";
            }
            else if ((IsPending == true))
            {
                strStatus = "p";
            }
            else if ((IsAvailable == true))
            {
                strStatus = "a";
            }
            string js;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            js = IsAvailable.ToString();
            if ((string.IsNullOrEmpty(strCallBack) == false))
            {
                if ((IsCallBackName(strCallBack) == false))
                {
                    throw new System.ArgumentException("Invalid callback name", "strCallBack");
                }
                sb.AppendLine((strCallBack + " ({ "));
            }
            else
            {
                sb.AppendLine("{ ");
            }
            sb.AppendLine((@"""message"": """ + (JsonEncodeString(strMessage) + (@""", "))));
            sb.AppendLine((@"""venueseatid"": """ + (this.VenueSeatId.Data.ToString() + (@""", "))));
            sb.AppendLine((@"""seatavailable"": " + (js.ToLower() + ", ")));
            sb.AppendLine((@"""seatstatus"": """ + (strStatus + @""" ")));
            if ((string.IsNullOrEmpty(strCallBack) == false))
            {
                sb.Append(" }); ");
            }
            else
            {
                sb.Append(" } ");
            }
            return sb.ToString();
        }
        
        private static bool IsCallBackName(string strName)
        {
            foreach (char c in strName)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '.'))
                {
                    return false;
                }
            }
            return true;
        }
        
        private static string JsonEncodeString(string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                return string.Empty;
            }
            System.Text.StringBuilder sbEnc = new System.Text.StringBuilder(strValue.Length);
            foreach (char c in strValue)
            {
                if (c == '"' || c == '\\')
                {
                    sbEnc.Append('\\').Append(c);
                }
                else if (c < ' ' || c == '<' || c == '>' || c == '&' || c == '\'' || c == '\u2028' || c == '\u2029')
                {
                    sbEnc.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sbEnc.Append(c);
                }
            }
            return sbEnc.ToString();
        }
        
        /// <summary>
        /// Register references between tables.
        /// </summary>
        [global::ExtCore.AutoUpdateAttribute()]
        public override void RegisterTableReferences()
        {
        }
        
        /// <summary>
        /// Define name, display name, and # of columns in SQL table.
        /// </summary>
        public override void SetTableInfo()
        {
            this.TableName = "TB052172";
            this.TableId = 52172;
            this.ViewName = "viewVenueSeat";
            this.SymbolicName = "VenueSeat";
            this.DisplayName = "Venue Seat";
            this.TriggersSupplied = true;
            this.SqlInitialize();
        }
    }
    
    [global::ExtCore.AutoUpdateAttribute()]
    [global::ExtCore.SqlTableAttribute()]
    public class TrlCore_SqlTable_VenueSection : TrlCore_SqlTable
    {
        
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        
        protected ExtCore.ExtCore_DescInteger _VenueChartId;
        
        protected ExtCore.ExtCore_DescInteger _VenueFloorId;
        
        protected ExtCore.ExtCore_DescInteger _VenueSectionId;
        
        protected ExtCore.ExtCore_DescString _SectionLabel;
        
        public const int _ID_SectionLabel = 52188;
        
        public const int _ID_VenueChartId = 52214;
        
        public const int _ID_VenueFloorId = 52187;
        
        public const int _ID_VenueSectionId = 52185;
        
        public const string _CL_SectionLabel = "CL052188";
        
        public const string _CL_VenueChartId = "CL052214";
        
        public const string _CL_VenueFloorId = "CL052187";
        
        public const string _CL_VenueSectionId = "CL052185";
        
        public TrlCore_SqlTable_VenueChart sqlvenuechart;
        
        public TrlCore_SqlTable_VenueFloor sqlvenuefloor;
        
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        
        /// <summary>
        /// struct describing fields in SQL table.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueChartId
        {
            get
            {
                if ((this._VenueChartId == null))
                {
                    this._VenueChartId = this.CreateDescInteger(_ID_VenueChartId, _CL_VenueChartId, "VenueChartId");
                }
                return this._VenueChartId;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueFloorId
        {
            get
            {
                if ((this._VenueFloorId == null))
                {
                    this._VenueFloorId = this.CreateDescInteger(_ID_VenueFloorId, _CL_VenueFloorId, "VenueFloorId");
                    this._VenueFloorId.NullAllowed = true;
                }
                return this._VenueFloorId;
            }
        }
        
        [global::ExtCore.IdentityKeyAttribute()]
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescInteger VenueSectionId
        {
            get
            {
                if ((this._VenueSectionId == null))
                {
                    this._VenueSectionId = this.CreateDescInteger_Identity(_ID_VenueSectionId, _CL_VenueSectionId, "VenueSectionId");
                }
                return this._VenueSectionId;
            }
        }
        
        [global::ExtCore.ColumnDescriptorAttribute()]
        public ExtCore.ExtCore_DescString SectionLabel
        {
            get
            {
                if ((this._SectionLabel == null))
                {
                    this._SectionLabel = this.CreateDescString(_ID_SectionLabel, _CL_SectionLabel, "SectionLabel", 255);
                }
                return this._SectionLabel;
            }
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSection(TrlCore.TrlCore_Context context) : 
                base(context)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSection(TrlCore.TrlCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSection(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TrlCore_SqlTable_VenueSection(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }
        
        /// <summary>
        /// Define constraints for table.
        /// </summary>
        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(this.VenueChartId, this.SectionLabel);
            this.DefineConstraint_Foreign(this.VenueChartId, "TB052204", "CL052212");
            this.DefineConstraint_Foreign(this.VenueFloorId, "TB052169", "CL052174");
        }
        
        /// <summary>
        /// Delete child rows in child tables for this venue section.
        /// </summary>
        public override void DeleteChildren(ExtCore.ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_VenueRow sqlvenuerow = new TrlCore_SqlTable_VenueRow(this.context);
            sqlvenuerow.SelectColumn(sqlvenuerow.VenueRowId);
            sqlvenuerow.SelectColumn(sqlvenuerow.VenueSectionId);
            sqlvenuerow.AltWhere(sqlvenuerow.VenueSectionId, "=", this.VenueSectionId.Data);
            sqlvenuerow.SqlLoad(sqlconn);
            for (int intIndex = 0; (intIndex < sqlvenuerow.dtable.Rows.Count); intIndex = (intIndex + 1))
            {
                sqlvenuerow.GetData(intIndex);
                if ((sqlvenuerow.VenueSectionId.Data != this.VenueSectionId.Data))
                {
                    throw new ExtCore.ExtCore_Exception("", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSection.CS", "DeleteChildren", 125);
                }
                sqlvenuerow.DeleteChildren(sqlconn);
                sqlvenuerow.SqlDelete(sqlconn, sqlvenuerow.VenueRowId.Data);
            }
        }
        
        [global::ExtCore.AutoUpdateAttribute()]
        protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            return new System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>(this.GetType().GetProperties(), this.GetType().GetFields((System.Reflection.BindingFlags.Instance 
                                            | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))));
        }
        
        /// <summary>
        /// Perform inner join on data table.
        /// </summary>
        [global::ExtCore.AutoUpdateAttribute()]
        [global::ExtCore.JoinInnerAttribute()]
        [global::ExtCore.JoinLinkageAttribute("VenueChartId", "VenueChartId")]
        [global::ExtCore.JoinTableReferenceAttribute("sqlvenuechart")]
        [global::ExtCore.JoinIdentityAttribute("VenueSection_VenueChart")]
        public TrlCore_SqlTable_VenueChart Join_VenueChart()
        {
            if ((this.sqlvenuechart != null))
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSection.CS", "Join_VenueChart", 145);
            }
            this.sqlvenuechart = new TrlCore_SqlTable_VenueChart(this.context);
            this.Join(52215, this.sqlvenuechart, this.VenueChartId, this.sqlvenuechart.VenueChartId);
            return this.sqlvenuechart;
        }
        
        /// <summary>
        /// Perform outer join on data table.
        /// </summary>
        [global::ExtCore.AutoUpdateAttribute()]
        [global::ExtCore.JoinOuterAttribute()]
        [global::ExtCore.JoinLinkageAttribute("VenueFloorId", "VenueFloorId")]
        [global::ExtCore.JoinTableReferenceAttribute("sqlvenuefloor")]
        [global::ExtCore.JoinIdentityAttribute("VenueSection_VenueFloor")]
        public TrlCore_SqlTable_VenueFloor JoinOuter_VenueFloor()
        {
            if ((this.sqlvenuefloor != null))
            {
                throw new ExtCore.ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_VenueSection.CS", "JoinOuter_VenueFloor", 162);
            }
            this.sqlvenuefloor = new TrlCore_SqlTable_VenueFloor(this.context);
            this.JoinOuter(52203, this.sqlvenuefloor, this.VenueFloorId, this.sqlvenuefloor.VenueFloorId);
            return this.sqlvenuefloor;
        }
        
        /// <summary>
        /// Define name, display name, and # of columns in SQL table.
        /// </summary>
        public override void SetTableInfo()
        {
            this.TableName = "TB052170";
            this.TableId = 52170;
            this.ViewName = "viewVenueSection";
            this.SymbolicName = "VenueSection";
            this.DisplayName = "Venue Section";
            this.TriggersSupplied = true;
            this.SqlInitialize();
        }
    }
}
