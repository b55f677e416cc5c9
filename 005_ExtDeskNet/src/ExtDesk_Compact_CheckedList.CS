using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_CheckedList
        : ExtDesk_Panel_Info
    {
        public ExtCore_ArrayList ListBoxItems;
        public ExtDesk_CheckedListPanel CheckedListPanel;

        public EventHandler EventHandler_Refresh;

        public ExtDesk_Compact_CheckedList
        (
            ExtCore_Context context,
            Control controlOwner,
            ExtCore_ArrayList arraylist
        )
            : base(context, controlOwner)
        {
            WindowId = 51900;
            WindowPreferenceVersion = 1;
            ListBoxItems = arraylist;
        }

        #region ActionCancel
        public async override System.Threading.Tasks.Task<int> ActionCancel()
        {
            CheckedListPanel.RestoreSecondary();
            await base.ActionCancel();
            return 0;
        }
        #endregion

        #region ActionRefresh
        public virtual void ActionRefresh()
        {
        }
        #endregion

        #region GetCheckedListPanel
        public virtual ExtDesk_CheckedListPanel GetCheckedListPanel()
        {
            ExtDesk_CheckedListPanel checkedlistpanel = new ExtDesk_CheckedListPanel(context);
            checkedlistpanel.InitialWidth = 300;
            checkedlistpanel.InitialHeight = 200;
            checkedlistpanel.Prepare();
            for (int ii=0; ii<ListBoxItems.Count; ii++)
            {
                ExtDesk_ListBoxItem itemLoop = (ExtDesk_ListBoxItem)ListBoxItems[ii];
                checkedlistpanel.AddFull(itemLoop);
                if (itemLoop.ID == 0)
                {
                    if (itemLoop.Text.StartsWith("<"))
                    {
                        checkedlistpanel.TreatZeroAsNull = true;
                    }
                }
            }
            checkedlistpanel.ShowAll();
            checkedlistpanel.AnchorAllSides();

            checkedlistpanel.RegisterRefresh(OnClick_Refresh);

            checkedlistpanel.checkedlistbox.GetSqlAlternateLogic = true;

            return checkedlistpanel;
        }
        #endregion

        #region GetSql
        public string GetSql(string strColumnName)
        {
            return CheckedListPanel.GetSql(strColumnName);
        }
        #endregion

        #region OnClick_Refresh
        public void OnClick_Refresh
        (
            object sender,
            System.EventArgs eventargs
        )
        {
            ActionRefresh();
        }
        #endregion

        #region PrepareControls
        protected override void PrepareControls
        (
            ExtDesk_Panel panel,
            ExtDesk_Layout layout
        )
        {
            ToolWindow = true;
            SupportsResizing = true;

            CheckedListPanel = GetCheckedListPanel();
            CheckedListPanel.Dock = DockStyle.Fill;
            Width = CheckedListPanel.Width + 10;
            Height = CheckedListPanel.Height + 60;
            panel.Controls.Add(CheckedListPanel);
        }
        #endregion

        #region PrepareControls_After
        public override void PrepareControls_After()
        {
            CheckedListPanel.PrepareAfter();
        }
        #endregion

        #region Validate
        protected override DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        #endregion
    }
}
