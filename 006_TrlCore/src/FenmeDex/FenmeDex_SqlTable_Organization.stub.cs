using ExtCore;

namespace FenmeDex {
    [AutoUpdate]
    [SqlTable]
    [SqlTableStoredColumns]
    [SqlTableVirtualColumns]
    [SqlTableRetiredColumns]
    public partial class FenmeDex_SqlTable_Organization : FenmeDex_SqlTable {
        public int intOrgId;
        /// <summary>
        /// Each joined table stays null until its Join or JoinOuter method sets it. Asking for the
        /// same join a second time throws.
        /// </summary>
        public FenmeDex_SqlTable_FilingStatus sqlfilingstatus;
        public FenmeDex_SqlTable_ContactFrequency sqlcontactfrequency;
        public FenmeDex_SqlTable_Jurisdiction sqljurisdiction;
        public FenmeDex_SqlTable_Log sqllog;
        public FenmeDex_SqlTable_MetaDatabase sqlmetadatabase;
        public FenmeDex_SqlTable_NextOperation sqlnextoperation;
        public FenmeDex_SqlTable_OfficeType sqlofficetype;
        public FenmeDex_SqlTable_OrganizationType sqlorganizationtype;
        public FenmeDex_SqlTable_Voter sqlvoter;
    }
}
