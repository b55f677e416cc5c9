/*
 * Shows messages to the user through the standard WinForms MessageBox, with a fixed title, icon,
 * button set and default button for each kind of message. When a message needs a help link, a
 * static helper builds an instance of this modal panel form instead. It sets Title, Buttons,
 * LabelSize and Url in an object initializer and then calls LaunchAsModalDialog. PrepareControls
 * later reads those properties to build an icon column, a message column with an optional link,
 * and the buttons.
 */
using System.Windows.Forms;
using System.Drawing;
namespace ExtDeskNet
{
	///<remarks>
	///<para>
	///This is basically a modal form with a preset layout.
	///</para>
	///</remarks>
	public class ExtDesk_MessageBox : ExtDesk_Panel_Form
	{
		public string Message { get; set; }
		public string Url { get; set; }
		public MessageBoxButtons Buttons { get; set; }
		public string Title { get; set; } = "";
		/// <summary>
		/// Default used only when a caller does not set it; both help helpers always set it, with a
		/// default height of 60 rather than 100.
		/// </summary>
		public Size LabelSize { get; set; } = new Size ( 350, 100 );
		public ExtDesk_MessageBox
			(
			ExtCore.ExtCore_Context context, 
			object objOwner, 
			string strMessage
			) : base ( context, objOwner )
		{
			Message = strMessage;
		}
		public static void DisplayError ( string strMessage )
		{
			MessageBox.Show ( strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
		public static void DisplayError ( Control controlOwner, string strMessage )
		{
			MessageBox.Show ( controlOwner, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
		/// <summary>
		/// Uses the overload with no owner, title or icon, so the box has an empty caption and just
		/// an OK button.
		/// </summary>
		public static void DisplayError_ProtectedServer ()
		{
			MessageBox.Show ( "Browser-based functions are not allowed on protected TB Servers." );
		}
		public static void DisplayInfo ( Control controlOwner, string strMessage )
		{
			MessageBox.Show ( controlOwner, strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
		/// <summary>
		/// Result of the modal dialog is discarded; the form shows only an OK button, so there is
		/// nothing to choose.
		/// </summary>
		public static void DisplayInfoWithHelp ( ExtCore.ExtCore_Context context, 
			Control controlOwner, string strMessage, string strUrl, 
			int intLabelWidth = 350, int intLabelHeight = 60 )											
		{
			new ExtDesk_MessageBox ( context, controlOwner, strMessage )
			{ 
				Title = "Information", 
				Buttons = MessageBoxButtons.OK, 
				LabelSize = new Size ( intLabelWidth, intLabelHeight ),
				Url = strUrl
			}
			.LaunchAsModalDialog ();	
		}
		public static void DisplayInputRequest ( string strMessage )
		{
			MessageBox.Show ( strMessage, "Input Request", MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
		public static void DisplayInputRequest ( Control controlOwner, string strMessage )
		{
			MessageBox.Show ( controlOwner, strMessage, "Input Request", MessageBoxButtons.OK, MessageBoxIcon.Information ); 
		}
		public static void DisplayResult ( Control controlOwner, string strMessage )
		{
			MessageBox.Show ( controlOwner, strMessage, "Result", 
				MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
		public static void DisplayWarning ( Control controlOwner, string strMessage )
		{
			MessageBox.Show ( controlOwner, strMessage, "Warning", 
				MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}
		/// <summary>
		/// Supports only OK and OKCancel: both switches throw for any other Buttons value, so an
		/// unsupported value fails before any buttons are created.
		/// </summary>
		protected override void PrepareControls ( ExtDesk_Panel panel, ExtDesk_Layout layout )
		{
			Text = Title;
			SupportsResizing = true;
			layout.OpenColumn ();
			switch ( Buttons )
			{
				case MessageBoxButtons.OK:
					// OK gets the information icon and OKCancel the warning icon, matching the
					// titles the two help helpers set.
					layout.CreatePictureBox ( 30, 30 ).ImageExt = ExtDesk_Icon.information32;
					break;
				case MessageBoxButtons.OKCancel:
					layout.CreatePictureBox ( 30, 30 ).ImageExt = ExtDesk_Icon.warning30;
					break;
				default:
					throw new ExtCore.ExtCore_Exception ( "Buttons switch -- code missing" );
			}
			layout.NewLine ();
			layout.CloseColumn ();
			layout.OpenColumn ();
			ExtDesk_Label lab = layout.CreateLabel ( Message, LabelSize.Width, LabelSize.Height );
			layout.NewLine ();
			// Anchoring all sides lets the message label grow and shrink with the form, since
			// resizing is switched on above.
			lab.AnchorAllSides ();
			// Only a null Url suppresses the link; an empty string still creates one.
			if ( Url != null )
			{
				ExtDesk_LinkLabel linkLabel = layout.CreateLinkLabel ( "For additional guidance...", 200, Url );
				// Clicks go to the link label's own OnClickHttp, which receives the Url passed to
				// CreateLinkLabel.
				linkLabel.RegisterLinkClicked ( new LinkLabelLinkClickedEventHandler ( linkLabel.OnClickHttp ) );
				linkLabel.AnchorBottomLeft ();
			}
			layout.CloseColumn ();
			switch ( Buttons )
			{
				case MessageBoxButtons.OK:	
					CreateControlButton_OK ();
					break;
				case MessageBoxButtons.OKCancel:
					CreateControlButton_OK ();
					CreateControlButton_Cancel ();
					break;
				default:
					throw new ExtCore.ExtCore_Exception ( "Buttons switch -- code missing" );
			}
		}
		/// <summary>
		/// Button2 is Cancel, so pressing Enter does not confirm. A null objContext passes the cast
		/// and leaves the box without an owner; a non-Control object throws InvalidCastException.
		/// </summary>
		public static DialogResult VerifyIntent ( object objContext, string strMessage )
		{
			return MessageBox.Show
				( 
				(Control) objContext, 
				strMessage, 
				"Warning",  
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2 
				);
		}
		public static DialogResult VerifyIntent ( string strMessage )
		{
			return VerifyIntent ( null, strMessage );
		}
		/// <summary>
		/// Context is taken from the owner through GetContext. The returned value is whatever
		/// LaunchAsModalDialog reports for the OK/Cancel form.
		/// </summary>
		public static DialogResult VerifyIntentWithHelp ( object controlOwner, string strMessage,
			string strUrl, int intLabelWidth = 350, int intLabelHeight = 60 )
		{
			return new ExtDesk_MessageBox ( controlOwner.GetContext (), controlOwner, strMessage )
			{
				Title = "Warning",
				Buttons = MessageBoxButtons.OKCancel,
				LabelSize = new Size ( intLabelWidth, intLabelHeight ),
				Url = strUrl
			}
			.LaunchAsModalDialog ();	
		}
		/// <summary>
		/// Button1 makes Yes the default choice.
		/// </summary>
		public static DialogResult VerifyIntent_Question_YesNo ( string strMessage )
		{
			return MessageBox.Show
			( 
				strMessage,
				"Question",  
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button1 
			);
		}
		public static DialogResult VerifyIntent_Question_YesNo ( object objContext, string strMessage )
		{
			return MessageBox.Show
			( 
				(Control) objContext, 
				strMessage, 
				"Question",  
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button1 
			);
		}
		/// <summary>
		/// Button2 makes No the default choice.
		/// </summary>
		public static DialogResult VerifyIntent_Question_YesNo_DefaultNo ( string strMessage )
		{
			return MessageBox.Show
			( 
				strMessage,
				"Question",  
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button2 
			);
		}
		public static DialogResult VerifyIntent_Question_YesNo_DefaultNo ( object objContext, string strMessage )
		{
			return MessageBox.Show
			( 
				(Control) objContext, 
				strMessage, 
				"Question",  
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button2 
			);
		}
		/// <summary>
		/// Identical to VerifyIntent: Cancel is the default.
		/// </summary>
		public static DialogResult VerifyIntent_Warning_OKCancel ( string strMessage )
		{
			return MessageBox.Show
				( 
				strMessage, 
				"Warning",  
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2 
				);
		}
		public static DialogResult VerifyIntent_Warning_OKCancel ( object objContext, string strMessage )
		{
			return MessageBox.Show
				( 
				(Control) objContext, 
				strMessage, 
				"Warning",  
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2 
				);
		}
		/// <summary>
		/// Button1 makes OK the default, unlike VerifyIntent_Warning_OKCancel.
		/// </summary>
		public static DialogResult VerifyIntent_Warning_OKCancel_DefaultOK ( string strMessage )
		{
			return MessageBox.Show
				( 
				strMessage, 
				"Warning",  
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button1
				);
		}
		public static DialogResult VerifyIntent_Warning_OKCancel_DefaultOK ( object objContext, string strMessage )
		{
			return MessageBox.Show
				( 
				(Control) objContext, 
				strMessage, 
				"Warning",  
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button1
				);
		}
	}
}
