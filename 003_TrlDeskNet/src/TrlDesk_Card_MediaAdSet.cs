/*
 * Edits a media ad set and lists its ads on an "Ads" tab. Read first creates and prepares the ad
 * grid unit and shares its sqlmediaad table, then reads the set row and its ads within one SQL
 * group. PrepareControls adds the name box and registers the tab's build callback. When the page
 * is built, that callback points the grid at this card and the current set id. The callback uses
 * the grid and sqlmediaad created in Read, so Read has to run before the Ads page is built.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_Card_MediaAdSet : TrlDesk_Panel_Card
        {

        /*
         * Fields for property/driver
         * These items are applicable for a Form that has a many-to-one relationship.
         * I.e. items are being placed on this Form for a driver record.
         */

        public int MediaCampaignId;

        /*
         * Other Items
         */

        public ExtDesk_TabPage TabpageMediaAd;

        /*
         * Controls
         */
        public ExtDesk_TextBox ctlAdSetName;
        /// <summary>
        /// Created fresh in each Read call, not in the constructor, and its sqlmediaad is the same
        /// object this card reads ads into.
        /// </summary>
        public TrlDesk_DataGridUnit_MediaAd Datagridunitmediaad;

        /*
         * SQL
         */
        public TrlCore_SqlTable_MediaAd sqlmediaad;
        public TrlCore_SqlTable_MediaAdSet sqlmediaadset;

        /*
         * Last line of constructors is always
         * base.sqltable = sqltable;
         */


        public TrlDesk_Card_MediaAdSet(TrlCore_Context context,
                                       object objCreator)
                             : base(context, objCreator)
            {
            this.sqlmediaadset = new TrlCore_SqlTable_MediaAdSet(context);
            this.WindowId = 53737;
            WindowPreferenceVersion = 1;
            ShowSaveButton = true;
            ShowDeleteButton = false;
            // Turned on so that CreateTabPage has a tab control to add the Ads page to.
            IncludeTabControl = true;
            base.sqltable = sqlmediaadset;
            }

        public override void ActionApply()
            {
            StandardApply();
            }

        /// <summary>
        /// Only registers the page here; the grid is placed later by CreatePage_Ads_BuildPage when
        /// the page is built.
        /// </summary>
        public void CreatePage_Ads()
            {
            TabpageMediaAd = CreateTabPage("Ads");
            TabpageMediaAd.RegisterBuildPage(CreatePage_Ads_BuildPage);
            }


        /// <summary>
        /// Sizes the grid to the page and anchors it to all sides so it resizes with the tab. It
        /// also hands the grid the current set id, which gives the grid the parent for the ads it
        /// shows.
        /// </summary>
        public void CreatePage_Ads_BuildPage(ExtDesk_TabPage tabpage)
            {
            Datagridunitmediaad.panelformOwner = this;
            Datagridunitmediaad.Size = tabpage.Size;
            Datagridunitmediaad.AnchorAllSides();
            Datagridunitmediaad.MediaAdSetId = sqlmediaadset.MediaAdSetId.Data;
            Datagridunitmediaad.SpecifyParentForm(formContainer);

            // The shared ad table is given this card as its owner before the grid is shown.
            sqlmediaad.SetOwner(this);
            tabpage.Controls.Add(Datagridunitmediaad);
            Datagridunitmediaad.PrepareAfter();
            }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
            {
            sqlmediaadset.MediaCampaignId.Data = MediaCampaignId;
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            ctlAdSetName = layout.CreateTextBox("Ad Set Name", 300, sqlmediaadset.AdSetName, true, 0, 0);
            layout.CloseColumn();

            CreatePage_Ads();
            }

        public override int Read(int intId)
            {
            // The grid is prepared before the set is read so that its ad table exists and can be
            // filled in the same SQL group below.
            Datagridunitmediaad = new TrlDesk_DataGridUnit_MediaAd(context);
            Datagridunitmediaad.Prepare();
            sqlmediaad = Datagridunitmediaad.sqlmediaad;
            
            sqlmediaadset.SelectColumn(sqlmediaadset.MediaAdSetId);
            sqlmediaadset.SelectColumn(sqlmediaadset.MediaCampaignId);
            sqlmediaadset.SelectColumn(sqlmediaadset.AdSetName);
            sqlmediaadset.CreateDataTable();
            if (intId != 0)
                {
                SqlGroupOpen();
                ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqlmediaadset, sqlmediaadset.SelectID_New(parm));
                // Ads are sorted by name, with the id as a tie-breaker; the order must be set
                // before the read is added to the group.
                sqlmediaad.SetOrder(sqlmediaad.AdName, sqlmediaad.MediaAdId);
                // The same id parameter feeds both reads, so the set row and its ads come from one
                // group round.
                SqlGroupRead(sqlmediaad, sqlmediaad.SelectRowsForMediaAdSet(parm));
                SqlGroupClose();
                sqlmediaadset.RecordID = sqlmediaadset.MediaAdSetId.Data;
                // The missing-row check comes after the group closes, so a bad id still runs both
                // reads before returning 1.
                if (sqlmediaadset.dtable.Rows.Count == 0)
                    {
                    MessageBox.Show("Media Ad Set " + intId.ToString() + " not found.");
                    return 1;
                    }
                }
            return 0;
            }

        public override int Validate()
            {
            return 0;
            }

        public override void VerifyParameters()
            {
            }
        }
    }
