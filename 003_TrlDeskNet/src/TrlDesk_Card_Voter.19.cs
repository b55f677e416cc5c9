using System.Web;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

using Control = System.Windows.Forms.Control;

namespace TrlDeskNet
{
public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
{
/// <summary>
/// Returns 0 when the record may close and 1 when it must stay open. The checks run in order and
/// stop at the first failure, so a pending email is reported before any field or contribution
/// errors.
/// </summary>
public override int Validate ()
{
if ( Cardemailwritersingle != null )
{
ExtCore_Util . DisplayError(context, "Please cancel or send your pending email message before attempting to close this record.");
return 1;
}
if ( ErrorsFound() )
{
return 1;
}
TrlDesk_GridPanel_Contribution ctlContribution = this.ctlContribution;
// The contribution grid may be absent, and then it is skipped. Any nonzero result from it blocks
// the close.
if ( ctlContribution != null )
{
int intResult = ctlContribution.Validate();
if ( intResult != 0 )
{
return 1;
}
}
return 0;
}

public static int InitialTabPageId = 53101;
public static int InitialTabPageId_Admin { get; set; } = 43807;
public static int InitialTabPageId_Financial { get; set; } = 43801;
public static int InitialTabPageId_General { get; set; } = 43783;
public static int InitialTabPageId_Groups { get; set; } = 43792;
public static int InitialTabPageId_Household { get; set; } = 8491;
public static int InitialTabPageId_Attachment { get; set; } = 50117;
public static int InitialTabPageId_Contribute { get; set; } = 46781;
public static int InitialTabPageId_License { get; set; } = 48345;
public static int InitialTabPageId_Logs { get; set; } = 43803;
public static int InitialTabPageId_Sales { get; set; } = 49668;
public static int InitialTabPageId_SoftCredit { get; set; } = 53785;

internal static bool IsSpecialAttribute (ExtCore_Context context, int intAttribute)
{
// Only attribute 50824 counts as special. The context argument is not consulted.
if ( intAttribute == 50824 )
{
return true;
}
return false;
}
}
}
