using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
    /// <summary>
    /// ExtDesk extensions to table classes for sql database</summary>
    public class ExtDesk_SqlTableExtensions : ExtCore_SqlTableExtensions
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        public ExtDesk_SqlTableExtensions(ExtCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_ClientAddress(ExtCore_SqlTable_ClientAddress sqltable)
        {
            // Each override attaches a desktop extension to the table object it receives,
            // replacing any extension already set on it. The base class calls these overrides, so
            // they run whenever the core creates that table.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_ClientAddress(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_ConnectionAudit(ExtCore_SqlTable_ConnectionAudit sqltable)
        {
            // Only the ConnectionAudit extension gives a search panel here; its grid opens no
            // record cards.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_ConnectionAudit(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_FormatHeader(ExtCore_SqlTable_FormatHeader sqltable)
        {
            // FormatHeader gets an extension with no search panel, no card and no links.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_FormatHeader(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_PaymentType(ExtCore_SqlTable_PaymentType sqltable)
        {
            // PaymentType opens its card through panelformOwner_Actual, where ClientAddress uses
            // panelformOwner.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_PaymentType(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_ReportPreference(ExtCore_SqlTable_ReportPreference sqltable)
        {
            // ReportPreference also offers a static lookup of saved report margins for the
            // logged-on user.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_ReportPreference(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_UpdateDetail(ExtCore_SqlTable_UpdateDetail sqltable)
        {
            // UpdateDetail and UpdateHeader each supply a search panel, but open no record from
            // the grid.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_UpdateDetail(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_UpdateHeader(ExtCore_SqlTable_UpdateHeader sqltable)
        {
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_UpdateHeader(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_UpdateTransaction(ExtCore_SqlTable_UpdateTransaction sqltable)
        {
            // The UpdateTransaction extension is built like the others; its class is outside these
            // files.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_UpdateTransaction(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_User(ExtCore_SqlTable_User sqltable)
        {
            // The User extension overrides only GetSearch, so opening records and links come from
            // the base class.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_User(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_UserSession(ExtCore_SqlTable_UserSession sqltable)
        {
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_UserSession(context, sqltable);
        }

        /// <summary>
        /// Get instance of table extension class for sql database</summary>
        /// <param name="sqltable"></param>
        public override void GetInstance_WindowPreference(ExtCore_SqlTable_WindowPreference sqltable)
        {
            // WindowPreference supplies the static lookup used to restore a window's saved state
            // and bounds.
            sqltable.TableExtension = new ExtDesk_SqlTableExtension_WindowPreference(context, sqltable);
        }
    }
}
