using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
 public class ExtDesk_TabForm : ExtDesk_Panel
 {
  public bool AllowHide = true;
  public ExtDesk_TabPanelPage tabpanelpage;
  public ExtDesk_ToolStrip toolstrip;
  public ExtDesk_ToolStripButton toolstripbuttonHide;
  public ExtDesk_ToolStripButton toolstripbuttonOperator;
  public ExtDesk_ToolStripLabel toolstriplabelCaption;
  /// <summary>
  /// Use this delegate in your dynamic form to link
  /// back to your containing form's refresh method.  This delegate
  /// must point to this containing form's refresh method.
  /// NOTE: If this dynamic form is not contained by another form
  /// then you don't have to use this delegate.
  /// </summary>
  public ExtCore_Delegate_NoParms Refresh;

  public ExtDesk_ToolStripPanel toolstrippanel;

  public ExtDesk_TabForm(ExtCore_Context context)
   : base(context)
  {
  }

  /// <summary>
  /// Internal processing.
  /// </summary>
  /// <param name="sender">The control that generated this event.</param>
  /// <param name="eventargs">Event parameters.</param>
  public void OnClickHide(object sender, EventArgs eventargs)
  {
   if (toolstripbuttonHide.Checked)
   {
    tabpanelpage.Hidden = true;
   }
   else
   {
    tabpanelpage.Hidden = false;
   }
   Refresh();
  }

  public void Prepare()
  {
   toolstrippanel = new ExtDesk_ToolStripPanel(context);
   SetSize();
   toolstrippanel.Text = "ToolStripPanel";
   toolstrippanel.Dock = DockStyle.Top;
   Controls.Add(toolstrippanel);
   toolstrip = new ExtDesk_ToolStrip(context);
   toolstrip.Dock = DockStyle.Right;
   toolstrip.GripStyle = ToolStripGripStyle.Hidden;
   toolstrippanel.Controls.Add(toolstrip);
   if (tabpanelpage.bitmap != null)
   {
    toolstripbuttonOperator = toolstrip.AddButton(null, "Operator [AND, OR]", tabpanelpage.bitmap, ExtCore_Util.DummyEvent);
   }
   string strCaption = tabpanelpage.TabText;
   if (tabpanelpage.TabPath != null)
   {
    strCaption = tabpanelpage.TabPath;
   }
   toolstriplabelCaption = toolstrip.AddLabel(strCaption, strCaption);
   if (AllowHide)
   {
    toolstrip.AddSeparator();
    toolstripbuttonHide = toolstrip.AddButton("Hide", "Hide this display unit from view.", ExtDesk_Icon.hide16, OnClickHide);
    toolstripbuttonHide.CheckOnClick = true;
    if (tabpanelpage.Hidden)
    {
     toolstripbuttonHide.Checked = true;
    }
   }
   tabpanelpage.Left = 0;
   tabpanelpage.Top = toolstrippanel.Top + toolstrippanel.AssumedHeight + 3;
   Controls.Add(tabpanelpage);
  }

  public void SetImage()
  {
   if (tabpanelpage.bitmap == null)
   {
    if (toolstripbuttonOperator != null)
    {
     toolstrip.Items.Remove(toolstripbuttonOperator);
     toolstripbuttonOperator = null;
    }
    return;
   }
   toolstripbuttonOperator.Image = tabpanelpage.bitmap;
  }

  /// <summary>
  /// For a dynamic form, call this method just after this dynamic form has it's inherting form created, before
  /// the form is drawn to the screen.  The dynamic form is the parent containing this dynamic form.
  /// </summary>
  public void SetSize()
  {
   //http://stackoverflow.com/questions/5089267/what-is-the-margin-of-an-empty-usercontrol
   //It observed that these panel forms tend to show about 3 pixels of whitespace, but doesn't heal even when
   //using the margin and padding properties of nested panel forms.
   Width = tabpanelpage.Width;
   Height = tabpanelpage.Height + toolstrippanel.AssumedHeight + 3;
  }
 }
}
