using System;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using ExtCore;


using TrlCore;

namespace TrlCore
{
    [ExtCore.AutoUpdateAttribute]
    [ExtCore.SqlTableAttribute]
    public class TrlCore_SqlTable_Document : TrlCore_SqlTable
    {
        protected ExtCore_DescBool _IsFolder;
        protected ExtCore_DescBool _KeepOnZeroReferences;
        protected ExtCore_DescBool _PublishOnWeb;
        protected ExtCore_DescDateTime _DateCreatedUTC;
        protected ExtCore_DescDateTime _DateImportedUTC;
        protected ExtCore_DescDateTime _DateLastAccessedUTC;
        protected ExtCore_DescDateTime _DateTaken;
        protected ExtCore_DescDecimal _Latitude;
        protected ExtCore_DescDecimal _Longitude;
        protected ExtCore_DescImage _Document;
        protected ExtCore_DescImage _Image32x32;
        protected ExtCore_DescImage _SmallPhoto;
        protected ExtCore_DescInteger _ByteSummaryValue;
        protected ExtCore_DescInteger _DocumentCategoryId;
        protected ExtCore_DescInteger _DocumentId;
        protected ExtCore_DescInteger _DocumentSize;
        protected ExtCore_DescInteger _ImageHeight;
        protected ExtCore_DescInteger _ImageWidth;
        protected ExtCore_DescInteger _Orientation;
        protected ExtCore_DescInteger _TimeZoneOffset;
        protected ExtCore_DescInteger _UseCount;
        protected ExtCore_DescString _Description;
        protected ExtCore_DescString _DocumentType;
        protected ExtCore_DescString _Name;
        protected ExtCore_DescString _Source;
        protected ExtCore_DescString _SourceFileName;
        protected ExtCore_DescString _SourceURL;
        protected ExtCore_DescString _Title;

        public const Int32 _ID_IsFolder = 8581;
        public const Int32 _ID_KeepOnZeroReferences = 50140;
        public const Int32 _ID_PublishOnWeb = 8574;
        public const Int32 _ID_DateCreatedUTC = 8610;
        public const Int32 _ID_DateImportedUTC = 50131;
        public const Int32 _ID_DateLastAccessedUTC = 8575;
        public const Int32 _ID_DateTaken = 8611;
        public const Int32 _ID_Latitude = 53508;
        public const Int32 _ID_Longitude = 53509;
        public const Int32 _ID_Document = 8570;
        public const Int32 _ID_Image32x32 = 50100;
        public const Int32 _ID_SmallPhoto = 53135;
        public const Int32 _ID_ByteSummaryValue = 50139;
        public const Int32 _ID_DocumentCategoryId = 50119;
        public const Int32 _ID_DocumentId = 8607;
        public const Int32 _ID_DocumentSize = 8606;
        public const Int32 _ID_ImageHeight = 50103;
        public const Int32 _ID_ImageWidth = 50102;
        public const Int32 _ID_Orientation = 53507;
        public const Int32 _ID_TimeZoneOffset = 53510;
        public const Int32 _ID_UseCount = 50094;
        public const Int32 _ID_Description = 8572;
        public const Int32 _ID_DocumentType = 8571;
        public const Int32 _ID_Name = 8573;
        public const Int32 _ID_Source = 8609;
        public const Int32 _ID_SourceFileName = 8612;
        public const Int32 _ID_SourceURL = 8577;
        public const Int32 _ID_Title = 8608;
        public const string _CL_IsFolder = "CL008581";
        public const string _CL_KeepOnZeroReferences = "CL050140";
        public const string _CL_PublishOnWeb = "CL008574";
        public const string _CL_DateCreatedUTC = "CL008610";
        public const string _CL_DateImportedUTC = "CL050131";
        public const string _CL_DateLastAccessedUTC = "CL008575";
        public const string _CL_DateTaken = "CL008611";
        public const string _CL_Latitude = "CL053508";
        public const string _CL_Longitude = "CL053509";
        public const string _CL_Document = "CL008570";
        public const string _CL_Image32x32 = "CL050100";
        public const string _CL_SmallPhoto = "CL053135";
        public const string _CL_ByteSummaryValue = "CL050139";
        public const string _CL_DocumentCategoryId = "CL050119";
        public const string _CL_DocumentId = "CL008607";
        public const string _CL_DocumentSize = "CL008606";
        public const string _CL_ImageHeight = "CL050103";
        public const string _CL_ImageWidth = "CL050102";
        public const string _CL_Orientation = "CL053507";
        public const string _CL_TimeZoneOffset = "CL053510";
        public const string _CL_UseCount = "CL050094";
        public const string _CL_Description = "CL008572";
        public const string _CL_DocumentType = "CL008571";
        public const string _CL_Name = "CL008573";
        public const string _CL_Source = "CL008609";
        public const string _CL_SourceFileName = "CL008612";
        public const string _CL_SourceURL = "CL008577";
        public const string _CL_Title = "CL008608";
        [RetiredColumnDescriptorAttribute(8616, "CL008616")]
        protected ExtCore_DescInteger ParentDocumentFolderId;
        public const string _CL_ParentDocumentFolderId = "CL008616";
        public const Int32 _ID_ParentDocumentFolderId = 8616;
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }



        public static int CalculateByteSummaryValue(TrlCore_Context context, byte[] bytes)
        {
            Int32 intReturnValue = 0;

            for (int i = 0; i < bytes.Length; i++)
            {
                intReturnValue = intReturnValue + bytes[i];
            }
            return intReturnValue;
        }
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            return;
        }
        public override void CreateDescriptors()
        {
            return;
        }

        public override void CreateTableExtension()
        {

            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Document(this);
            }
        }
        public static Int32 DecryptUrl(TrlCore_Context context, string strUrl, out int intDocumentID, out Int32 intByteSummaryValue, out Int32 intWidth, out Int32 intHeight)
        {
            intByteSummaryValue = 0;
            intDocumentID = 0;
            intWidth = 0;
            intHeight = 0;
            Boolean blnResult;

            //Commulative patterns: "http://localhost:8081/WEBAPP/doc/k1lrZc6A3Es/500-100-0/Photo_Gallery_01.jpg"
            const String pattern = @".*doc/(.*?)/((\d+)-(\d+)-(\d)/)?(.*)";

            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            Regex regex = new Regex(pattern, options);
            MatchCollection matches = regex.Matches(strUrl);
            if (matches.Count == 0)
            {
                return 1;
            }
            Match match = matches[0];
            Group group1 = match.Groups[1];
            Group group2 = match.Groups[2];
            Group group3 = match.Groups[3];
            Group group4 = match.Groups[4];
            Group group5 = match.Groups[5];
            Group group6 = match.Groups[6];

            string strByteSummaryValueDownload;

            intDocumentID = GetDecryptedDocumentId(context, group1.ToString(), out intByteSummaryValue);
            if (intDocumentID == 0) return 1;

            intWidth = ExtCore_Int32.Parse(context, group3.ToString(), out blnResult);
            intHeight = ExtCore_Int32.Parse(context, group4.ToString(), out blnResult);
            strByteSummaryValueDownload = group6.ToString();
            ExtCore_Bool.Parse(context, group5.ToString(), out blnResult);
            return 0;
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(DocumentCategoryId, "TB050154", "CL050155");
            DefineConstraint_Unique(DateCreatedUTC, DocumentSize, ByteSummaryValue);
        }
        public override void DefineIndexes()
        {
            return;
        }

        public static Int32 GetDecryptedDocumentId(TrlCore_Context context, string strCode, out Int32 intByteSummaryValue)
        {
            Int32 intDocumentId = 0;
            string[] arr;
            string str;
            string strByte = "";
            string strID = "";

            try
            {
                var arrbyte = UrlTokenHelper.UrlTokenDecode(context, strCode);
                str = ExtCore_Byte.GetString(context, arrbyte);
                intByteSummaryValue = 0;
                intDocumentId = 0;

                if (str[0] == '-')
                {
                    str = str.Substring(1);
                    if (str.IndexOf("-") == -1)
                    {
                        return intDocumentId;
                    }
                    arr = str.Split('-');
                    strByte = "-" + arr[0];
                    strID = arr[1];
                }
                else
                {
                    if (str.IndexOf("-") == -1)
                    {
                        return intDocumentId;
                    }
                    arr = str.Split('-');
                    strByte = arr[0];
                    strID = arr[1];
                }

                intByteSummaryValue = Int32.Parse(strByte);
                intDocumentId = Int32.Parse(strID);
            }
            catch (Exception)
            {
                intDocumentId = 0;
                intByteSummaryValue = 0;
            }
            return intDocumentId;
        }
        public string GetDerivation_UseCount()
        {
            return "(" + GetDerivation_UseCount_Event() + "+" + GetDerivation_UseCount_EventDocument() + "+" + GetDerivation_UseCount_GalleryDocument() + "+" + GetDerivation_UseCount_PledgeDocument() + "+" + GetDerivation_UseCount_TaskDocument() + "+" + GetDerivation_UseCount_VoterDocument() + "+" + GetDerivation_UseCount_Voter() + ")";
        }
        public string GetDerivation_UseCount_Event()
        {
            string str;

            var z2 = new TrlCore_SqlTable_Event(context);
            str = StringFromRelation(context, z2.DocumentImageId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_EventDocument()
        {
            string str;

            var z2 = new TrlCore_SqlTable_EventDocument(context);
            str = StringFromRelation(context, z2.DocumentId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_GalleryDocument()
        {
            string str;

            var z2 = new TrlCore_SqlTable_GalleryDocument(context);
            str = StringFromRelation(context, z2.DocumentId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_PledgeDocument()
        {
            string str;

            var z2 = new TrlCore_SqlTable_PledgeDocument(context);
            str = StringFromRelation(context, z2.DocumentId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_TaskDocument()
        {
            string str;

            var z2 = new TrlCore_SqlTable_TaskDocument(context);
            str = StringFromRelation(context, z2.DocumentId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_Voter()
        {
            string str;

            var z2 = new TrlCore_SqlTable_Voter(context);
            str = StringFromNotNull(context, z2.DocumentId);
            str = StringFromRelationAnd(context, str, z2.DocumentId, "=", DocumentId);
            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public string GetDerivation_UseCount_VoterDocument()
        {
            string str;

            var z2 = new TrlCore_SqlTable_VoterDocument(context);
            str = StringFromRelation(context, z2.DocumentId, "=", DocumentId);

            return "(SELECT COUNT (*) " + z2.GetSql_FromClause() + " WHERE " + str + ")";
        }
        public override string GetDescription()
        {
            return Name.Text + " [" + DocumentId.Data.ToString() + "]";
        }
        public static int GetDocumentCategory(TrlCore_Context context, string strExtension)
        {
            int intResult;
            strExtension = strExtension.ToLower();
            switch (strExtension)
            {
                case ".csv":
                case ".doc":
                case ".pdf":
                case ".xls":
                case ".docx":
                case ".xlsx":
                    intResult = 1;
                    break;
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".jpeg":
                    intResult = 2;
                    break;
                case ".exe":
                case ".zip":
                    intResult = 1;
                    break;
                default:
                    intResult = 1;
                    break;
            }
            return intResult;
        }
        public string GetDocumentUrlEncrypted()
        {
            return GetDocumentUrlEncrypted(0, 0, 0);
        }
        public string GetDocumentUrlEncrypted(int intWidth, int intHeight, int intBorder)
        {
            string str;
            string strEncrip;
            StringBuilder stringBuilder = new StringBuilder();

            str = ByteSummaryValue.Data.ToString() + "-" + DocumentId.Data.ToString();
            var arr = ExtCore_Byte.GetBytes(context, str);
            strEncrip = ExtCore_WebUtil.Base64UrlTokenEncode(context, arr);

            if (intWidth > 0 || intHeight > 0)
            {
                stringBuilder.AppendFormat("doc/{0}/{1}-{2}-{3}/{4}", strEncrip, intWidth, intHeight, intBorder, GetFileNameUrlEncoded());
            }
            else
            {
                stringBuilder.AppendFormat("doc/{0}/{1}", strEncrip, GetFileNameUrlEncoded());
            }

            return stringBuilder.ToString();
        }
        public static string GetFileNameCleansed(TrlCore_Context context, string strInput)
        {
            int i;
            UInt16 u;
            var buf = new StringBuilder(1000);

            //Rule 1
            for (i = 0; i < strInput.Length; i++)
            {
                u = strInput[i];
                if (u >= 48 && u <= 57 || u >= 65 && u <= 90 || u >= 97 && u <= 122 || u == '.')
                {
                    buf.Append(strInput[i]);
                }
                else
                {
                    buf.Append('_');
                }
            }
            return buf.ToString();

        }
        public string GetFileNameUrlEncoded()
        {
            return GetFileNameCleansed(context, Name.Text);
        }
        public string GetFileSizeText()
        {
            string s;

            if (DocumentSize.Data < 1024)
            {
                s = "1 KB";
            }
            else
            {
                decimal dec;

                if (DocumentSize.Data < 1000000)
                {
                    dec = DocumentSize.Data / (decimal)(1024);
                    s = ExtCore_Decimal.GetFormatted_NoCommas(context, dec, 0) + " KB";
                }
                else
                {
                    dec = DocumentSize.Data / (decimal)(1048576);
                    s = ExtCore_Decimal.GetFormatted_NoCommas(context, dec, 0) + " MB";
                }
            }

            return s;
        }
        [ExtCore.AutoUpdateAttribute()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }
        [ExtCore.AutoUpdateAttribute()]
        [ExtCore.JoinInnerAttribute()]
        [ExtCore.JoinLinkageAttribute("DocumentCategoryId", "DocumentCategoryId")]
        [ExtCore.JoinTableReferenceAttribute("sqldocumentcategory")]
        [ExtCore.JoinIdentityAttribute("Document_DocumentCategory")]
        public TrlCore_SqlTable_DocumentCategory Join_DocumentCategory()
        {
            if (sqldocumentcategory != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqldocumentcategory = new TrlCore_SqlTable_DocumentCategory(context);
            Join(50157, sqldocumentcategory, DocumentCategoryId, sqldocumentcategory.DocumentCategoryId);
            return sqldocumentcategory;
        }
        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            if (intSelectColumnGroup == 132135)
            {
                SelectColumnGroup_1();
            }
            else
            {
                throw new ExtCore_Exception();
            }
        }
        public void SelectColumnGroup_1()
        {
            if (ColumnGroupSelected != 0) ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            SelectColumn(DocumentId);
            SelectColumn(DateTaken);
            SelectColumn(TimeZoneOffset);
            SelectColumn(DocumentSize);
            SelectColumn(ImageWidth);
            SelectColumn(ImageHeight);
            SelectColumn(Document);

            ColumnGroupSelected = 132135;
        }

        public override void SetTableInfo()
        {
            TableName = "TB008605";
            TableId = 8605;
            ViewName = "viewDocument";
            SymbolicName = "Document";
            DisplayName = "Document";
            TriggersSupplied = false;
            SeedValue = 10000;
            SqlInitialize();
        }
        public void UpdateVirtualColumns()
        {
            for (int intCounter = 0; intCounter < dtable.Rows.Count; intCounter++)
            {
                GetData(intCounter);

                if (Document.Selected && DocumentSize.Selected)
                {
                    if (Document.Data_Actual == null)
                    {
                        DocumentSize.Data = 0;
                    }
                    else
                    {
                        DocumentSize.Data = Document.Data_Actual.Length;
                    }
                }
                SetData();
            }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        public TrlCore_SqlTable_DocumentCategory sqldocumentcategory;

        public TrlCore_SqlTable_Document(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_Document(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_Document(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_Document(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescBool IsFolder
        {
            get
            {
                if ((_IsFolder == null)) _IsFolder = CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder");
                return _IsFolder;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescBool KeepOnZeroReferences
        {
            get
            {
                if ((_KeepOnZeroReferences == null)) _KeepOnZeroReferences = CreateDescBool(_ID_KeepOnZeroReferences, _CL_KeepOnZeroReferences, "KeepOnZeroReferences");
                return _KeepOnZeroReferences;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescBool PublishOnWeb
        {
            get
            {
                if ((_PublishOnWeb == null)) _PublishOnWeb = CreateDescBool(_ID_PublishOnWeb, _CL_PublishOnWeb, "PublishOnWeb");
                return _PublishOnWeb;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime DateCreatedUTC
        {
            get
            {
                if ((_DateCreatedUTC == null))
                {
                    _DateCreatedUTC = CreateDescDateTime(_ID_DateCreatedUTC, _CL_DateCreatedUTC, "DateCreatedUTC");
                    _DateCreatedUTC.LargeDateTime = true;
                    _DateCreatedUTC.IsUtc = true;
                }
                return _DateCreatedUTC;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime DateImportedUTC
        {
            get
            {
                if ((_DateImportedUTC == null))
                {
                    _DateImportedUTC = CreateDescDateTime(_ID_DateImportedUTC, _CL_DateImportedUTC, "DateImportedUTC");
                    _DateImportedUTC.IsUtc = true;
                }
                return _DateImportedUTC;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime DateLastAccessedUTC
        {
            get
            {
                if ((_DateLastAccessedUTC == null))
                {
                    _DateLastAccessedUTC = CreateDescDateTime(_ID_DateLastAccessedUTC, _CL_DateLastAccessedUTC, "DateLastAccessedUTC");
                    _DateLastAccessedUTC.IsUtc = true;
                }
                return _DateLastAccessedUTC;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDateTime DateTaken
        {
            get
            {
                if ((_DateTaken == null))
                {
                    _DateTaken = CreateDescDateTime(_ID_DateTaken, _CL_DateTaken, "DateTaken");
                    _DateTaken.LargeDateTime = true;
                    this._DateTaken.EntityName = "DateTakenUTC";
                }
                return _DateTaken;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal Latitude
        {
            get
            {
                if ((_Latitude == null))
                {
                    _Latitude = CreateDescDecimal(_ID_Latitude, _CL_Latitude, "Latitude", 8, true);
                    _Latitude.NullAllowed = true;
                }
                return _Latitude;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescDecimal Longitude
        {
            get
            {
                if ((_Longitude == null))
                {
                    _Longitude = CreateDescDecimal(_ID_Longitude, _CL_Longitude, "Longitude", 8, true);
                    _Longitude.NullAllowed = true;
                }
                return _Longitude;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescImage Document
        {
            get
            {
                if ((_Document == null)) _Document = CreateDescImage(_ID_Document, _CL_Document, "Document");
                return _Document;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescImage Image32x32
        {
            get
            {
                if ((_Image32x32 == null)) _Image32x32 = CreateDescImage(_ID_Image32x32, _CL_Image32x32, "Image32x32");
                return _Image32x32;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescImage SmallPhoto
        {
            get
            {
                if ((_SmallPhoto == null)) _SmallPhoto = CreateDescImage(_ID_SmallPhoto, _CL_SmallPhoto, "SmallPhoto");
                return _SmallPhoto;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger ByteSummaryValue
        {
            get
            {
                if ((_ByteSummaryValue == null)) _ByteSummaryValue = CreateDescInteger(_ID_ByteSummaryValue, _CL_ByteSummaryValue, "ByteSummaryValue");
                return _ByteSummaryValue;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger DocumentCategoryId
        {
            get
            {
                if ((_DocumentCategoryId == null))
                {
                    _DocumentCategoryId = CreateDescInteger(_ID_DocumentCategoryId, _CL_DocumentCategoryId, "DocumentCategoryId");
                    this._DocumentCategoryId.EntityName = "Category";
                }
                return _DocumentCategoryId;
            }
        }
        [IdentityKeyAttribute()]
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger DocumentId
        {
            get
            {
                if ((_DocumentId == null)) _DocumentId = CreateDescInteger_Identity(_ID_DocumentId, _CL_DocumentId, "DocumentId");
                return _DocumentId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger DocumentSize
        {
            get
            {
                if ((_DocumentSize == null)) _DocumentSize = CreateDescInteger(_ID_DocumentSize, _CL_DocumentSize, "DocumentSize");
                return _DocumentSize;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger ImageHeight
        {
            get
            {
                if ((_ImageHeight == null)) _ImageHeight = CreateDescInteger(_ID_ImageHeight, _CL_ImageHeight, "ImageHeight");
                return _ImageHeight;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger ImageWidth
        {
            get
            {
                if ((_ImageWidth == null)) _ImageWidth = CreateDescInteger(_ID_ImageWidth, _CL_ImageWidth, "ImageWidth");
                return _ImageWidth;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger Orientation
        {
            get
            {
                if ((_Orientation == null)) { _Orientation = CreateDescInteger(_ID_Orientation, _CL_Orientation, "Orientation"); _Orientation.Size = 2; }
                return _Orientation;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger TimeZoneOffset
        {
            get
            {
                if ((_TimeZoneOffset == null)) { _TimeZoneOffset = CreateDescInteger(_ID_TimeZoneOffset, _CL_TimeZoneOffset, "TimeZoneOffset"); _TimeZoneOffset.Size = 2; _TimeZoneOffset.NullAllowed = true; }
                return _TimeZoneOffset;
            }
        }
        [VirtualColumnDescriptorAttribute()]
        public ExtCore_DescInteger UseCount
        {
            get
            {
                if ((_UseCount == null)) _UseCount = CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount);
                return _UseCount;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Description
        {
            get
            {
                if ((_Description == null)) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 64000);
                return _Description;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString DocumentType
        {
            get
            {
                if ((_DocumentType == null)) _DocumentType = CreateDescString(_ID_DocumentType, _CL_DocumentType, "DocumentType", 255);
                return _DocumentType;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Name
        {
            get
            {
                if ((_Name == null)) _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                return _Name;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Source
        {
            get
            {
                if ((_Source == null)) _Source = CreateDescString(_ID_Source, _CL_Source, "Source", 255);
                return _Source;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString SourceFileName
        {
            get
            {
                if ((_SourceFileName == null)) _SourceFileName = CreateDescString(_ID_SourceFileName, _CL_SourceFileName, "SourceFileName", 255);
                return _SourceFileName;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString SourceURL
        {
            get
            {
                if ((_SourceURL == null)) _SourceURL = CreateDescString(_ID_SourceURL, _CL_SourceURL, "SourceURL", 255);
                return _SourceURL;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Title
        {
            get
            {
                if ((_Title == null)) _Title = CreateDescString(_ID_Title, _CL_Title, "Title", 255);
                return _Title;
            }
        }
    }
}
