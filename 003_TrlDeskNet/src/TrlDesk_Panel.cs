using System;
using System.Windows.Forms;
using System.Threading.Tasks;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
/// <summary>
/// Base panel for hosted views; Form holds the hosting form once TakeControl has run.
/// </summary>
public class TrlDesk_Panel : ExtDesk_Panel
{
// CORE 

	public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
	
// FIELDS
	
	public ExtDesk_Form Form;
	
// PROPERTIES
	
	// None
	
// CONSTRUCT/DESTRUCT
	
	public TrlDesk_Panel(TrlCore_Context context, Control controlOwner)
		: base(context, controlOwner) {}

	public TrlDesk_Panel(TrlCore_Context context): base(context)
    {
	} // constructor

	// explicit close method, calls Dispose behind the scenes.

	public void ClosePanel() // ITO:TrlDesk_Panel.ClosePanel
	{
		Dispose();
	} // ClosePanel

// SHOW

	public void OnClickFocus(Object sender, EventArgs evArgs)
	{
		this.Focus();
	} // OnClickFocus

// TAKE CONTROL

	public virtual void PrepareControls()
    {
        //Do Nothing.
    }
	/// <summary>
	/// Default does no work and returns 0; overrides supply async setup.
	/// </summary>
	public virtual async Task<int> PrepareControlsAsync()
    {
        return 0;
    }
	/// <summary>
	/// async void, so callers cannot await it and exceptions from PrepareControlsAsync are not
	/// returned to the caller.
	/// </summary>
	public async void TakeControl() // ITO:TrlDesk_Panel.TakeControl
	{
	// SETUP 
		// Get form window where this control is hosted, each
		// wizard shares same form and does not have its own.

		Form = (ExtDesk_Form)this.FindForm();
		// Synchronous setup runs first, then the async setup.
		PrepareControls();
		await PrepareControlsAsync();

	} // TakeControl

	/// <summary>
	/// This overload uses the given form and never runs PrepareControlsAsync.
	/// </summary>
	public void TakeControl(ExtDesk_Form form) // ITO:TrlDesk_Panel.TakeControl
	{
			this.Form = form;
			PrepareControls();
	} // TakeControl

} // class
} // namespace
