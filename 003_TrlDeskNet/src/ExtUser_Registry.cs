namespace TrlDeskNet
{
    /// <summary>
    /// Registry keys of the desktop user's own settings (read and written through the
    /// ExtCore_User registry methods), next to those of ExtCore_User.RegistryName.
    /// </summary>
    public static class ExtUser_Registry
    {
        // Share of the main menu's left column given to the task tree and to the open-window tree;
        // the _ElectInc keys hold the same shares in internal marketing mode.
        public const int TrlDesk_Menu_Tree_Task_Height = 54953;
        public const int TrlDesk_Menu_Tree_Task_Height_ElectInc = 54954;
        public const int TrlDesk_Menu_Tree_Window_Height = 54955;
        public const int TrlDesk_Menu_Tree_Window_Height_ElectInc = 54956;
    }
}
