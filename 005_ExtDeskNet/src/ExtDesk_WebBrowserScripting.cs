/*
 * COM-visible object whose two public methods forward to the stored ExtDesk_Card_Email_Writer:
 * _FU123821 calls OnCKEditorClick_ImageEdit and _FU125268 calls OnCKEditorReady, so browser script
 * can reach the writer.
 */
using System.Web.Services;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ExtDeskNet
{
[ClassInterface(ClassInterfaceType.AutoDual)]
[ComVisible(true)]
public partial class ExtDesk_WebBrowserScripting
{
  public ExtDesk_Card_Email_Writer cardemailwriter;

  public ExtDesk_WebBrowserScripting(ExtDesk_Card_Email_Writer cardemailwriter)
  {
  this.cardemailwriter = cardemailwriter;
  }

  public void _FU123821()
  {
  cardemailwriter.OnCKEditorClick_ImageEdit();
  }

  public void _FU125268()
  {
  cardemailwriter.OnCKEditorReady();
  }
}
}
