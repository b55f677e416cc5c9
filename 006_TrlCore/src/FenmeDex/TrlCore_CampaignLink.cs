namespace TrlCore
{
    /// <summary>
    /// Holds a link's id and display text, bound to the context passed in.
    /// </summary>
    public class TrlCore_CampaignLink
    {

        // CLass
        public TrlCore_Context context;
        public int LinkId;
        public string DisplayText;

        // Constructor
        public TrlCore_CampaignLink(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }
    }
}
