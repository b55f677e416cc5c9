/*
 * Builds a help page address from a name and the configured help URL, sets a fixed window position
 * and size, and appends the voter titles as query parameters.
 */
using ExtCore;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_HelpInfo : ExtDeskNet.ExtDesk_HelpInfo
    {
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_HelpInfo(TrlCore_Context context) : base(context)
        {
        }

        public void AddParameter(string strName, string strValue)
        {
            // Appends to the current URL, so it only makes sense after Prepare has set the base
            // address. Values go in exactly as given; for example, ("Voter", "Member") adds
            // "&Voter=Member".
            URL = URL + "&" + strName + "=" + strValue;
        }

        public void Prepare()
        {
            // URL is assigned here, not appended to, so a second call to Prepare restarts it
            // before the parameters are added again.
            URL = context.global.HelpUrl + "/kb/help.aspx?name=" + Name;
            Title = "Help - " + URL;
            Location = new Point(400, 300);
            Size = new Size(600, 350);

            Prepare_Parameters();

            if (context.global.Developer)
            {
                // Only in developer mode is an edit link to the same help entry set.
                EditURL = context.global.HelpUrl + "/kb/?action=edit&cat=2&internal=1&name=" + Name;
            }
        }

        public override void Prepare(ExtDeskNet.ExtDesk_Panel panel)
        {
            // The help entry name is taken from the panel's class name.
            Name = ExtCore.ExtCore_Type.GetClassName(context, panel);
            Prepare();
        }

        public void Prepare_Parameters()
        {
            AddParameter("Voter", context.global.VoterTitle);
            AddParameter("Voters", context.global.VoterTitlePlural);
        }

    }//eoclass
}
