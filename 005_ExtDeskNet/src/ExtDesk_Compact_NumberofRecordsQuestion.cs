/*
 * Shows a small info dialog whose title and single decimal-box prompt come from the two
 * constructor strings. Validate always accepts, and ctlskip is public so the owner can read the
 * entered number.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_Compact_NumberofRecordsQuestion : ExtDesk_Panel_Info
   {
      public ExtDesk_DecimalBox ctlskip;



      private string StrLabel = "";
      private string StrQuestion = "";
      //..................................................................................
      // constructor

      public ExtDesk_Compact_NumberofRecordsQuestion(ExtCore_Context context, Control controlOwner, string str1, string str2) : base(context, controlOwner)
      {
         WindowId = 51933;
         WindowPreferenceVersion = 1;

         // The strings are kept until PrepareControls builds the controls.
         StrLabel = str1;
         StrQuestion = str2;

      }

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         base.Text = StrLabel;

         ctlskip = layout.CreateDecimalBox(StrQuestion, 250, 250, 0);
      }

       protected override DialogResult Validate(object sender, EventArgs evArgs)
      {

         return DialogResult.OK;
      }
      }
}
