/*
 * Base for tab pages that belong to a card panel and read their update permissions from that
 * owning card. The insert and update hooks are empty virtual methods, so subclasses override only
 * the ones they need. The Before and After variants receive the open connection, while the
 * AfterTransactionCommitted variants receive none.
 */
using System.Windows;
using System.Windows.Forms;
using ExtCore;
using static System.Net.WebRequestMethods;

namespace ExtDeskNet
{
    public abstract class ExtDesk_TabPage_CardComponent : ExtDesk_TabPage
    {
        /// <summary>
        /// Both constructors set this field, and the access properties use it without a null check.
        /// </summary>
        public ExtDesk_Panel_Card cardOwner;

        public bool AllowUpdateAccess
        {
            get { return cardOwner.AllowUpdateAccess; }
        }

        public bool DenyUpdateAccess
        {
            get { return cardOwner.DenyUpdateAccess; }
        }

        public ExtDesk_TabPage_CardComponent(ExtCore_Context context, ExtDesk_Panel_Card cardOwner) : base(context)
        {
            this.cardOwner = cardOwner;
        }

        public ExtDesk_TabPage_CardComponent(ExtCore_Context context, ExtDesk_Panel_Card cardOwner, string strText) : base(context, strText)
        {
            this.cardOwner = cardOwner;
        }

        public virtual void Insert_After(ExtCore_SqlConn sqlconn)
        {

        }

        public virtual void Insert_AfterTransactionCommitted()
        {

        }

        public virtual void Insert_Before(ExtCore_SqlConn sqlconn)
        {

        }

        public virtual void Update_After(ExtCore_SqlConn sqlconn)
        {

        }

        public virtual void Update_AfterTransactionCommitted()
        {

        }

        public virtual void Update_Before(ExtCore_SqlConn sqlconn)
        {

        }
    }
}
