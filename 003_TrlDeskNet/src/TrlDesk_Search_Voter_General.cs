/*
 * Builds the general voter search form. PrepareControls first sets the ShowPage flags through one
 * preset, chosen by the limited-display setting and by whether the voter's database is the primary
 * one, and, for the primary database, by the marketing and standalone filing modes. It then always
 * adds a Name page and adds a page for each of the Phone, E-Mail, Email Links, Profile, Work,
 * Demographics, User and Other flags that is true, in that order.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Voter_General : TrlDesk_Search
    {
        public TrlDesk_SearchUnit_Voter_General_Name Searchunitname;
        private TrlCore_SqlDatabase sqldatabase;
        private TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// The presets only ever set flags to true, and PrepareControls does not clear them, so a
        /// flag a caller sets to true before preparation stays true.
        /// </summary>
        public bool ShowPage_Address = false;
        public bool ShowPage_Demographics = false;
        public bool ShowPage_Email = false;
        public bool ShowPage_Link = false;
        public bool ShowPage_Mail = false;
        public bool ShowPage_Other = false;
        public bool ShowPage_Phone = false;
        public bool ShowPage_Profile = false;
        public bool ShowPage_User = false;
        public bool ShowPage_Work = false;
        public bool TBData = false;
        public TrlDesk_Search_Voter_General(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
            : base(context)
        {
            this.sqlvoter=sqlvoter;
            // Cached so PrepareControls can compare it with the primary database to pick a preset.
            this.sqldatabase=sqlvoter.sqldatabase;
        }
        public override ExtDesk_Search CreateNewInstance()
        {
            ExtDesk_Search extdesk_search=new TrlDesk_Search_Voter_General(context, sqlvoter);
            extdesk_search.Prepare();
            return extdesk_search;
        }
        public override int GetClassId()
        {
            return 17541;
        }
        public override void PrepareControls()
        {
            TBData=false;
            // Limited display overrides the database check: with it on, ShowLimited runs even for
            // a non-primary database; with it off, the primary database gets ShowAll and any other
            // gets ShowTBPages.
            if (context.global.VoterCardLimitDisplay)
                ShowLimited();
            else
            {
                if(sqldatabase==context.global.sqldatabasePrimary)
                    ShowAll();
                else
                    ShowTBPages();
            }
            // The Name page is created first regardless of the flags and is the only unit kept in
            // a field.
            Searchunitname=new TrlDesk_SearchUnit_Voter_General_Name(context, sqlvoter);
            base.CreateSearchPage(null, "Name", Searchunitname);
            if(ShowPage_Phone)
               base.CreateSearchPage(null, "Phone", new TrlDesk_SearchUnit_Voter_General_Phone(context, sqlvoter));
            if(ShowPage_Email)
               base.CreateSearchPage(null, "E-Mail", new TrlDesk_SearchUnit_Voter_General_Email(context, sqlvoter));
            if(ShowPage_Link)
               base.CreateSearchPage(null, "Email Links", new TrlDesk_SearchUnit_Voter_General_Links(context, sqlvoter));
            if(ShowPage_Profile)
               base.CreateSearchPage(null, "Profile", new TrlDesk_SearchUnit_Voter_General_Profile(context, sqlvoter));
            if(ShowPage_Work)
               base.CreateSearchPage(null, "Work", new TrlDesk_SearchUnit_Voter_General_Work(context, sqlvoter));
            if(ShowPage_Demographics)
               base.CreateSearchPage(null, "Demographics", new TrlDesk_SearchUnit_Voter_General_Demographics(context, sqlvoter));
            // A single flag yields three pages, for text, date and decimal user fields.
            if(ShowPage_User)
            {
               base.CreateSearchPage(null, "User, Text", new TrlDesk_SearchUnit_Voter_General_User_Text(context, sqlvoter));
               base.CreateSearchPage(null, "User, Dates", new TrlDesk_SearchUnit_Voter_General_User_Date(context, sqlvoter));
               base.CreateSearchPage(null, "User, Decimal", new TrlDesk_SearchUnit_Voter_General_User_Decimal(context, sqlvoter));
            }
            if(ShowPage_Other)
               base.CreateSearchPage(null, "Other", new TrlDesk_SearchUnit_Voter_General_Other(context, sqlvoter));
        }
        /// <summary>
        /// Marketing mode is checked before standalone filing, so when both are on ShowAll_License
        /// runs. With neither, all ten page flags are set.
        /// </summary>
        public void ShowAll()
        {
            if (context.global.IsInternalMarketingMode)
            {
                ShowAll_License();
            }
            else
                if (context.global.FecFilingModuleActiveAsStandaloneProduct)
                    ShowAll_Fec();
                else
                {
                    ShowPage_Address=true;
                    ShowPage_Phone=true;
                    ShowPage_Email=true;
                    ShowPage_Link=true;
                    ShowPage_Mail=true;
                    ShowPage_Other=true;
                    ShowPage_Profile=true;
                    ShowPage_User=true;
                    ShowPage_Work=true;
                    ShowPage_Demographics=true;
                }
        }
        /// <summary>
        /// With this preset the form shows Name and Work pages.
        /// </summary>
        public void ShowAll_Fec()
        {
            ShowPage_Address=true;
            ShowPage_Work=true;
        }
        /// <summary>
        /// With this preset the form shows Name, Phone, E-Mail, Email Links, Profile and the three
        /// User pages.
        /// </summary>
        public void ShowAll_License()
        {
            ShowPage_Address=true;
            ShowPage_Phone=true;
            ShowPage_Email=true;
            ShowPage_Link=true;
            ShowPage_Profile=true;
            ShowPage_User=true;
        }
        /// <summary>
        /// Of these flags, Phone, Email and Work lead to pages in PrepareControls, after the Name
        /// page.
        /// </summary>
        public void ShowLimited()
        {
            ShowPage_Address=true;
            ShowPage_Phone=true;
            ShowPage_Email=true;
            ShowPage_Mail=true;
            ShowPage_Work=true;
        }
        /// <summary>
        /// Used for a non-primary database: the form shows Name, Phone, E-Mail, Profile and
        /// Demographics pages.
        /// </summary>
        public void ShowTBPages()
        {
            ShowPage_Address=true;
            ShowPage_Phone=true;
            ShowPage_Email=true;
            ShowPage_Profile=true;
            ShowPage_Demographics=true;
        }
    }
}
