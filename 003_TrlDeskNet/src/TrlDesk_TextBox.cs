/*
 * Fills a text box's combobox overlay with the states of one nation, after a blank first entry.
 * The setup method wraps that load between the text box's begin and end overlay setup calls.
 */
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using TrlCore;
namespace TrlDeskNet
{
    public class TrlDesk_TextBox
    {
        public TrlCore_Context context { get; set; }

        public TrlDesk_TextBox(TrlCore_Context context)
        {
            this.context = context;
        }
        public static void LoadComboboxOverlay_States(TrlCore_Context context, ExtDesk_TextBox textbox, string strNationCode)
        {
            TrlCore_SqlTable_State state = context.global.GetStates();
            // Loading requires an overlay that exists and has no items yet, so a second load into
            // the same overlay without clearing it throws.
            ExtCore_Exception.ThrowIf(textbox.comboboxOverlay is null);
            ExtCore_Exception.ThrowIf(textbox.comboboxOverlay.Items.Count != 0);

            textbox.comboboxOverlay.Add("", "");
            textbox.comboboxOverlay.LoadSqlTable_Code_Filtered(state, state.StateName, state.StateCode, state.sqlnation.NationCode, strNationCode, true);

        }
        public static void SetupComboboxOverlay_States(TrlCore_Context context, ExtDesk_TextBox textbox, string strNationCode)
        {
            textbox.BeginComboBoxOverlaySetup();
            LoadComboboxOverlay_States(context, textbox, strNationCode);
            textbox.EndComboBoxOverlaySetup();
        }
    }
}
