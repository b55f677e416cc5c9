namespace ExtDeskNet
{
    /// <summary>
    /// The form a panel is shown in (formContainer) and the form that opened it (formCreator).
    /// </summary>
    public partial class ExtDesk_Panel
    {
        public ExtDesk_Form formContainer { get; set; }

        public ExtDesk_Form formCreator { get; set; }
    }
}
