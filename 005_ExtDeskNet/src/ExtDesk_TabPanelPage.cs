/*
 * Holds one page's state for a tab panel: its owner, hidden flag, ID, caption and image, plus
 * whichever host shows it, a tab page in tab layout or a tab form in panel layouts; SetImage
 * pushes a new image to that host.
 */
using ExtCore;
namespace ExtDeskNet
{
public class ExtDesk_TabPanelPage : ExtDesk_Panel_Form
{
    public ExtDesk_TabPanelPage (ExtCore.ExtCore_Context context) : base (context)
        {
        //--------------------statements
        }
	protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		}
	/// <summary>
	/// The bitmap is stored in every case; a null bitmap clears the tab image with index -1.
	/// </summary>
	public void SetImage (System.Drawing.Bitmap bitmap)
		{
		//--------------------statements
		this.bitmap = bitmap;

		if (this.tabpage != null)
			{
			if (bitmap == null)
				{
				this.tabpage.ImageIndex = -1;
				}
			else
				{
				this.tabpage.ImageIndex = this.tabpage.TabControl.AddImageIfNeeded (bitmap);
				}
			}

		if (this.tabform != null)
			this.tabform.SetImage ();
		}
	/// <summary>
	/// Hidden pages stay out of every layout unless the panel disables hiding or Show Hidden is
	/// checked.
	/// </summary>
	public                                      bool                                Hidden;
	public                                      ExtDesk_TabForm                     tabform;
	public                                      ExtDesk_TabPage                     tabpage;
	public                                      ExtDesk_TabPanel                    tabpanel;
	public                                      int                                 ID;
	public                                      System.Drawing.Bitmap               bitmap;
	public                                      string                              TabPath;
	public                                      string                              TabText = "";
}

}
