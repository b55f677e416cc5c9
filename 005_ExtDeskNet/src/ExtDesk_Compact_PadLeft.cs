/*
 * Asks for a count and left-pads the descstr text with that many zeros in every included row of
 * its root table. Only rows whose text actually changes are written back, and each such row raises
 * TextChanged. descstr must be assigned before processing.
 */
using ExtCore;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace ExtDeskNet
{
   public class ExtDesk_Compact_PadLeft : ExtDesk_Panel_Process 
   {
      public ExtCore.ExtCore_Delegate_TextChanged TextChanged;
      public ExtDesk_Compact_PadLeft(ExtCore.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         WindowId = 51934;
         WindowPreferenceVersion = 1;
         AutoAccept = true;
      }

      public ExtCore.ExtCore_DescString descstr;
      public ExtDesk_TextBox ctlStringXZeros;
      public ExtDesk_TextBox ctlStringNew;

      
      public override DialogResult ActionProcess(object sender, EventArgs eventargs)
      {
         ExtCore_SqlTable sqltable;
         String x, y;



         // An empty or blank entry is rejected before parsing, and focus returns to the box.
         if (ctlStringXZeros.Text.TrimEnd() == "")
         {
            ExtDesk_Util.DisplayError("Please enter the number of 0's you want to add.");
            ctlStringXZeros.Focus();
            return DialogResult.Abort;
         }

         string strmodel;


         int intnum;

         // Non-numeric and negative counts abort. Zero passes, but then no row text changes, so
         // nothing is written.
         if (!int.TryParse(ctlStringXZeros.Text.TrimEnd(), out intnum) || intnum < 0)
         {
            ExtDesk_Util.DisplayError("Please enter a valid number of 0's you want to add.");
            ctlStringXZeros.Focus();
            return DialogResult.Abort;
         }


         // For example, a count of 3 makes x "000".
         x = new string('0', intnum);


         sqltable = descstr.FindRootSqlTable();

         for (int pos = 0; pos < sqltable.dtable.Rows.Count; pos++)
         {
            // Only rows where GetData(pos) returns 0 and RowIncluded is true are padded.
            if ((sqltable.GetData(pos) == 0) && (sqltable.RowIncluded == true))
            {
               y = descstr.Text;

               // y is the whole text, so the replacement yields x followed by y. For example, "42"
               // with x "000" becomes "00042".
               strmodel = descstr.Text.Replace(y,x+y);

               bool flgChanged = false;
               // flgChanged becomes true only when the new text differs, which gates the
               // write-back and notification.
               descstr.AssignIfDifferent(strmodel, ref flgChanged);

               if (flgChanged)
               {
                  // Writes the padded value back into the row just read by GetData.
                  sqltable.SetData();

                  if (TextChanged != null)
                  {
                     // Listeners are notified once per changed row.
                     TextChanged(0, 0, null);
                  }
               }
            }
         }


         return DialogResult.OK;
      }

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         base.Text = "Pad Left with x 0's";

         layout.OpenColumn();

         layout.OpenGroup("How Many");
         layout.y = layout.y + 5;
         // The count is typed as text and parsed in ActionProcess.
         this.ctlStringXZeros = layout.CreateTextBox("Pad with How Many 0's", 125, 35, 10);

         layout.CloseGroup();

         layout.CloseColumn();


         this.ctlStringXZeros.Font = ExtDesk_Font.LucidaConsole_10pt_Underline;
      }
   }
}
