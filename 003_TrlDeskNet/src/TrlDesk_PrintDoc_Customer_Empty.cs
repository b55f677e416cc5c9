/*
 * Defines the document for the Customer_Empty report id. Launch builds it from the sender's
 * context and hands it to the shared launcher, while its Run shows a message box instead of
 * producing report lines.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Net.Http;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Serialization;
using ExtDeskNet;
using ExtCore;
using TrlCore;


namespace TrlDeskNet {
   public class TrlDesk_PrintDoc_Customer_Empty : TrlDesk_PrintDocument {

      /// <summary>
      /// Typed view of the base context; the cast throws if the base context is not a
      /// TrlCore_Context.
      /// </summary>
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
      public int Id;
      public Bitmap newBmp;
      public string Company;
      public string Email;
      public string FirstName;
      public string LastName;
      public string Phone;
      public bool newPage =false ;

      // ===============================================================================================================================
      public TrlDesk_PrintDoc_Customer_Empty(TrlCore_Context context) : base(context) { // constructor

         // Set before ProcessPreferences is called, so preferences are processed for this report's
         // id and version.
         ReportId = (int)TrlCore_Enum_Report.Customer_Empty;
         ReportPreferenceVersion = 1;

         // --- Override Defaults with Report Preferences ---
         ProcessPreferences();
         // ---

      }

      // -----------------------------------------------------------------------------------------------------------------------------
      public static void Launch(object sender, EventArgs eventargs) {
         // The sender must yield a TrlCore_Context from GetContext, or the cast throws.
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Customer_Empty(context));
      }

      // -----------------------------------------------------------------------------------------------------------------------------

      public override bool Run() {
         // Run shows a message box and returns false without asking for a date range or adding any
         // print objects.
         MessageBox.Show(ExtCore_Debug.GetSourceLoc("Run", @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_PrintDoc\TrlDesk_PrintDoc_Customer_Empty.CS", 48) + "\nUnder Construction");
         return false;
      }
   }
}
