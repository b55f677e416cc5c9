/*
 * Panel that shows a wait message while loading one table. The caller assigns sqltable before the
 * load runs. LoadData then fills it through SqlLoad.
 */
namespace TrlDeskNet
{
   using System.Windows.Forms;

   using ExtDeskNet;
   using ExtCore;
   using TrlCore;

   ///*************************************************************************<summary>
   /// TrlDesk_Compact_DataGridUnit_Loader class.
   /// 
   /// Panel that loads a table while showing a wait message.
   ///</summary>
   ///*************************************************************************
   public class TrlDesk_Compact_DataGridUnit_Loader : TrlDesk_Panel_Load
   {
      new public TrlCore_Context context
      {
         get { return base.context; }
      }

      /// <summary>
      /// Must be assigned by the caller before LoadData runs.
      /// </summary>
      public ExtCore_SqlTable sqltable;
      //*************************************************************************
      public TrlDesk_Compact_DataGridUnit_Loader(TrlCore_Context context,
                                                 Control controlOwner)
         : base(context, controlOwner)
      {
         WindowId = 051771;
         WindowPreferenceVersion = 1;

         // Title shown while the load is in progress.
         Text = "Loading please wait...";
      }

      //*************************************************************************
      public override void LoadData()
      {
         // Loads the whole table passed in by the caller.
         sqltable.SqlLoad(null);
      }
   }
}
