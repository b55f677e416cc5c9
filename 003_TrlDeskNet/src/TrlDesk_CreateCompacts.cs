/*
 * Extends the base compact builder so that the voter history tab uses the TrlDesk election
 * checklist.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CreateCompacts : ExtDesk_CreateCompacts
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_CreateCompacts(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// Builds a "Vote History" tab containing a header-only group panel, 400 wide and 40
        /// shorter than the tab. Inside it sits an anchored checklist panel, 330 wide and 20
        /// shorter than the group, with no not-assigned item. The panel's Prepare runs only after
        /// the layout is closed, so the panel is already placed and sized when it fills.
        /// </summary>
        public override ExtDesk_CheckedListPanel CreateCheckedListPanel_VoterHistory(ExtDesk_TabControl tabcontrol)
        {
            TrlDesk_CheckedListPanel_VoterElection checkedlistpanel;

            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Vote History");
            ExtDesk_Layout layoutPlaceVoterCharacteristics = tabpage.OpenLayout();
            layoutPlaceVoterCharacteristics.OpenColumn();
            layoutPlaceVoterCharacteristics.y += 5;
            ExtDesk_GroupPanel groupPanelVoterCharacteristics = layoutPlaceVoterCharacteristics.OpenGroupPanel("Vote History", ExtDesk_Icon.tick_24, 400, tabpage.Height - 40);
            layoutPlaceVoterCharacteristics.y += 5;
            checkedlistpanel = new TrlDesk_CheckedListPanel_VoterElection(context);
            checkedlistpanel.IncludeNotAssignedItem = false;
            checkedlistpanel.InitialWidth = 330;
            checkedlistpanel.InitialHeight = groupPanelVoterCharacteristics.Height - 20;
            layoutPlaceVoterCharacteristics.PlaceControl(checkedlistpanel);
            checkedlistpanel.AnchorAllSides();
            layoutPlaceVoterCharacteristics.NewLine();
            layoutPlaceVoterCharacteristics.CloseGroupPanel();
            groupPanelVoterCharacteristics.HeaderOnly = true;
            groupPanelVoterCharacteristics.AnchorAllButRight();
            layoutPlaceVoterCharacteristics.CloseColumn();
            tabpage.CloseLayout();
            checkedlistpanel.Prepare();

            return checkedlistpanel;
        }
    }
}
