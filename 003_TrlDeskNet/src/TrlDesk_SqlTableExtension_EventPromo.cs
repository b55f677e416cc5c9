/*
 * Binds the event promo SQL table into the desktop extension layer, exposing the context and the
 * table under their Trl types and registering links at construction. Nothing is overridden, so
 * opening, searching and filtering follow the base class.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;

    #region Sql table EventPromo
    public class TrlDesk_SqlTableExtension_EventPromo
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context          context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
      
        public TrlDesk_SqlTableExtension_EventPromo(TrlCore_Context context, TrlCore_SqlTable_EventPromo sqleventpromo)
           : base(context, sqleventpromo)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EventPromo              sqleventpromo
        {
            get
            {
                return ((TrlCore_SqlTable_EventPromo)(sqltable));
            }
        }
    }
    #endregion
}
