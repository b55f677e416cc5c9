namespace FenmeDex
{
    /// <summary>
    /// Holds a link's id and display text, bound to the context passed in.
    /// </summary>
    public class FenmeDex_CampaignLink
    {

        // CLass
        public FenmeDex_Context context;
        public int LinkId;
        public string DisplayText;

        // Constructor
        public FenmeDex_CampaignLink(FenmeDex_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }
    }
}
