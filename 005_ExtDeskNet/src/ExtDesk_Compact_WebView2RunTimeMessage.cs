using ExtCore ;
using System ;
using System.Windows.Forms ;
using Microsoft.Web.WebView2.Core ;
using Microsoft.Web.WebView2.WinForms ;

namespace ExtDeskNet
	{
	/// <summary>
	///  Popup panel telling the user to install the WebView2 runtime, with install and instruction links.
	/// </summary>
	public class ExtDesk_Compact_WebView2RunTimeMessage : ExtDesk_Panel_Popup
		{
#region Properties

		private static string VideoInstructionURL = @"https://www.youtube.com/watch?v=Sp94cKIo9Os" ;
		private static string InstallURL = @"https://go.microsoft.com/fwlink/p/?LinkId=2124703" ;
		/// <summary>
		/// The exception occurred during the WebView2 initialization process
		/// </summary>
		public Exception InitializationException ;

#endregion

		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="context">ExtCore_Context</param>
		/// <param name="controlOwner">System_Windows_Forms_Control</param>
		public ExtDesk_Compact_WebView2RunTimeMessage ( ExtCore_Context context , Control controlOwner ) : base ( context , controlOwner )
			{
			}


		/// <summary>
		///  Function to prepare and configure control elements for this panel prior to its display using ExtDesk_Panel.
		/// </summary>
		/// <remarks>
		///  This function (1) creates, (2) positions, (3) configures, (4) activates, and (5) displays controls for this user control.
		/// </remarks>
		/// <param name="panel">
		///  Containing panel
		/// </param>
		/// <param name="layout">
		///  Layout status object
		/// </param>
		/// <returns>
		///  void
		/// </returns>
		protected override void PrepareControls ( ExtDesk_Panel panel , ExtDesk_Layout layout )
			{
			// The popup builds its layout from fixed text. The exception details are added only
			// when initialization failed.
			SetWindowTitle ( "Upgrade to WebView2 (a wrapper for Microsoft's Edge browser)" ) ;

			layout.OpenColumn () ;
			string message = "The Internet Explorer application will end support starting June 15, 2022." ;
			message += "  Trail Blazer users will need to update to WebView2 using one of the options below." ;
			message += "  After completing the process, please restart Trail Blazer." ;

			// With exception details the text box is 120 high instead of 60, to make room for the
			// message and the full inner exception text.
			if ( InitializationException != null )
				{
				message += $"\n\n{InitializationException.Message}" ;
				if ( InitializationException.InnerException != null )
					{
					message += $"\n\nInner exception:\n\n{InitializationException.InnerException}" ;
					}
				layout.CreateRichTextBox ( 370 , 120 , true ).Text = message ;
				}
			else
				{
				layout.CreateRichTextBox ( 370 , 60 , true ).Text = message ;
				}
			layout.NewLine () ;

			layout.y += 5 ;

			layout.CreateLabel ( "Install Link:" , 100 ) ;
			layout.CreateLinkLabel ( InstallURL ?? "" , 280 , OnClicked_Install ) ;
			layout.NewLine () ;

			layout.CreateLabel ( "Video Instruction:" , 100 ) ;
			layout.CreateLinkLabel ( VideoInstructionURL ?? "" , 280 , OnClicked_VideoInstruction ) ;
			layout.NewLine () ;

			layout.CloseColumn () ;

			return ;
			}


		/// <summary>
		/// Both links open their address with the shell's default handler.
		/// </summary>
		private void OnClicked_Install ( object sender , LinkLabelLinkClickedEventArgs args )
			{
			System.Diagnostics.Process.Start ( InstallURL ) ;
			}


		private void OnClicked_VideoInstruction ( object sender , LinkLabelLinkClickedEventArgs args )
			{
			System.Diagnostics.Process.Start ( VideoInstructionURL ) ;
			}
		}
	}
