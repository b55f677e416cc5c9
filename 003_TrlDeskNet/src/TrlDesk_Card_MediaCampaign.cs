/*
 * Edits a media campaign and lists its ad sets on an "Ad Sets" tab. Read creates and prepares the
 * ad set grid unit and takes over its sqlmediaadset table. It then reads the campaign row, plus
 * its ad sets sorted by name and then id, within one SQL group keyed by the same id parameter.
 * PrepareControls adds the name and tracking text boxes and registers the tab's build callback.
 * When the page is built, that callback attaches the grid to this card and the current campaign
 * id, so it depends on Read having created the grid. A new campaign gets the creator-supplied
 * MediaPlatformId on insert.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_Card_MediaCampaign : TrlDesk_Panel_Card
        {

        /*
         * Fields for property/driver
         * These items are applicable for a Form that has a many-to-one relationship.
         * I.e. items are being placed on this Form for a driver record.
         */

        public int MediaPlatformId;

        /*
         * Other Items
         */

        public ExtDesk_TabPage TabpageMediaAdSet;

        /*
         * Controls
         */
        public ExtDesk_TextBox ctlCampaignName;
        public ExtDesk_TextBox ctlTrackingCampaign;
        /// <summary>
        /// Created in Read, so it is null until Read has run; CreatePage_AdSets_BuildPage relies on
        /// it.
        /// </summary>
        public TrlDesk_DataGridUnit_MediaAdSet Datagridunitmediaadset;

        /*
         * SQL
         */
        public TrlCore_SqlTable_MediaAdSet sqlmediaadset;
        /// <summary>
        /// sqlmediaadset above is the grid unit's own table, assigned in Read, while this table
        /// holds the single campaign row bound to the card.
        /// </summary>
        public TrlCore_SqlTable_MediaCampaign sqlmediacampaign;

        /*
         * Last line of constructors is always
         * base.sqltable = sqltable;
         */


        public TrlDesk_Card_MediaCampaign(TrlCore_Context context,
                                          object objCreator)
                               : base(context, objCreator)
            {
            this.sqlmediacampaign = new TrlCore_SqlTable_MediaCampaign(context);
            this.WindowId = 53734;
            WindowPreferenceVersion = 1;
            ShowSaveButton = true;
            ShowDeleteButton = false;
            // Needed so the "Ad Sets" page can be created on this card.
            IncludeTabControl = true;
            base.sqltable = sqlmediacampaign;
            }

        public override void ActionApply()
            {
            StandardApply();
            }

        /// <summary>
        /// Only registers the build callback, so the grid is placed later when the page is built.
        /// </summary>
        public void CreatePage_AdSets()
            {
            TabpageMediaAdSet = CreateTabPage("Ad Sets");
            TabpageMediaAdSet.RegisterBuildPage(CreatePage_AdSets_BuildPage);
            }


        /// <summary>
        /// The grid takes the page's size and is anchored to all sides so it resizes with the tab.
        /// It receives the campaign id read for this card, which gives the grid the parent for the
        /// ad sets it shows.
        /// </summary>
        public void CreatePage_AdSets_BuildPage(ExtDesk_TabPage tabpage)
            {
            Datagridunitmediaadset.panelformOwner = this;
            Datagridunitmediaadset.Size = tabpage.Size;
            Datagridunitmediaadset.AnchorAllSides();
            Datagridunitmediaadset.MediaCampaignId = sqlmediacampaign.MediaCampaignId.Data;
            Datagridunitmediaadset.SpecifyParentForm(formContainer);

            sqlmediaadset.SetOwner(this);
            tabpage.Controls.Add(Datagridunitmediaadset);
            Datagridunitmediaadset.PrepareAfter();
            }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
            {
            // Only applies to inserts, so saving an existing campaign never changes its platform.
            sqlmediacampaign.MediaPlatformId.Data = MediaPlatformId;
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            ctlCampaignName = layout.CreateTextBox("Campaign Name", 300, sqlmediacampaign.CampaignName, true, 0, 0);
            ctlTrackingCampaign = layout.CreateTextBox("Tracking Campaign", 300, sqlmediacampaign.TrackingCampaign, true, 0, 0);
            layout.CloseColumn();

            CreatePage_AdSets();
            }

        /// <summary>
        /// Returns 0 after a successful read or for intId 0 (a new campaign with an empty data
        /// table), and 1 after showing a message when no row matched. A new grid unit is built on
        /// every call, before any SQL runs.
        /// </summary>
        public override int Read(int intId)
            {
            Datagridunitmediaadset = new TrlDesk_DataGridUnit_MediaAdSet(context);
            Datagridunitmediaadset.Prepare();
            sqlmediaadset = Datagridunitmediaadset.sqlmediaadset;
            
            sqlmediacampaign.SelectColumn(sqlmediacampaign.MediaCampaignId);
            sqlmediacampaign.SelectColumn(sqlmediacampaign.MediaPlatformId);
            sqlmediacampaign.SelectColumn(sqlmediacampaign.CampaignName);
            sqlmediacampaign.SelectColumn(sqlmediacampaign.TrackingCampaign);
            sqlmediacampaign.CreateDataTable();
            if (intId != 0)
                {
                SqlGroupOpen();
                ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqlmediacampaign, sqlmediacampaign.SelectID_New(parm));
                // Ad sets are sorted by name, with the id as a tie-breaker; the order is set
                // before the read is added to the group.
                sqlmediaadset.SetOrder(sqlmediaadset.AdSetName, sqlmediaadset.MediaAdSetId);
                SqlGroupRead(sqlmediaadset, sqlmediaadset.SelectRowsForMediaCampaign(parm));
                SqlGroupClose();
                // RecordID is copied from the loaded id column before the not-found check, so the
                // check relies on the row count rather than on this value.
                sqlmediacampaign.RecordID = sqlmediacampaign.MediaCampaignId.Data;
                if (sqlmediacampaign.dtable.Rows.Count == 0)
                    {
                    MessageBox.Show("Media Campaign " + intId.ToString() + " not found.");
                    return 1;
                    }
                }
            return 0;
            }

        /// <summary>
        /// No validation is done, so blank names are accepted.
        /// </summary>
        public override int Validate()
            {
            return 0;
            }

        public override void VerifyParameters()
            {
            }
        }
    }
