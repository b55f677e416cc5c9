namespace ExtDeskNet
{
    /// <summary>
    /// The application's main forms: the main menu form (which sets itself as MainMenu) and the
    /// form that is the MDI parent of the card windows.
    /// </summary>
    public abstract partial class ExtDesk_Global
    {
        public ExtDesk_Form_Menu MainMenu { get; set; }

        public ExtDesk_Form_Menu formMain { get { return MainMenu; } set { MainMenu = value; } }

        public ExtDesk_Form MdiParent { get; set; }
    }
}
