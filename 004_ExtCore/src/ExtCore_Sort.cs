/*
 * Holds named integer ids and matching "CL" string codes for sort-related entries; the class
 * defines no behavior beyond storing its context. Each string constant is "CL" followed by its id
 * padded to six digits, so changing an id means changing its string too.
 */
namespace ExtCore
   {
   public class ExtCore_Sort
      {
      #region Public Data
      public ExtCore_Context context;
      #endregion Public Data
      #region Public Constants
      public const int _ID_ColumnDescription = 43776;
      public const int _ID_ColumnName = 43777;
      public const int _ID_ColumnType = 43778;
      public const int _ID_DescObj = 43819;
      public const int _ID_Direction = 43780;
      public const int _ID_Heading = 43782;
      public const int _ID_Order = 43779;
      public const int _ID_Sort = 43781;
      /// <summary>
      /// For example, id 43776 pairs with "CL043776"; each pair must keep the same number.
      /// </summary>
      public const string _CL_ColumnDescription = "CL043776";
      public const string _CL_ColumnName = "CL043777";
      public const string _CL_ColumnType = "CL043778";
      public const string _CL_DescObj = "CL043819";
      public const string _CL_Direction = "CL043780";
      public const string _CL_Heading = "CL043782";
      public const string _CL_Order = "CL043779";
      public const string _CL_Sort = "CL043781";

      #endregion Public Constants
      #region Constructors and Destructors
      public ExtCore_Sort(ExtCore_Context context)
         {
         this.context = context;
         }
      #endregion Constructors and Destructors
      }
   }
