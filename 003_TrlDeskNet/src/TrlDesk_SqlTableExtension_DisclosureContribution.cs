/*
 * Binds the disclosure contribution SQL table into the desktop extension layer. It exposes the
 * context and the table under their Trl types and registers links when it is built. It overrides
 * nothing else, so opening, searching and filtering follow ExtCore_SqlTableExtension.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;
    using System.Windows.Forms;

    #region Sql table Disclosure Contribution
    public class TrlDesk_SqlTableExtension_DisclosureContribution
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context            context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        

        public TrlDesk_SqlTableExtension_DisclosureContribution(TrlCore_Context context, TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution)
           : base(context, sqldisclosurecontribution)
        {
            RegisterLinks();
        }


        /// <summary>
        /// The cast holds because the constructor hands the base a
        /// TrlCore_SqlTable_DisclosureContribution.
        /// </summary>
        public TrlCore_SqlTable_DisclosureContribution            sqldisclosurecontribution
        {
            get
            {
                return ((TrlCore_SqlTable_DisclosureContribution)(sqltable));
            }
        }
     
    }
    #endregion
}
