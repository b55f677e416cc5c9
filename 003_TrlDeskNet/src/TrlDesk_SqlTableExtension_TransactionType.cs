/*
 * Opens transaction type records from a grid. OpenExisting shows a TrlDesk_Card_TransferOut card
 * for the clicked id as an MDI form and returns without reading anything back. RegisterLinks,
 * called by the constructor, is left to the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_TransactionType: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        // Narrows the base context; the cast throws InvalidCastException if the base holds another
        // type.
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_TransactionType
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_TransactionType sqltransactiontype
      )

    : base
      (
      context,
      sqltransactiontype
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_TransactionType sqltransactiontype
      {
      get
        {
        return (TrlCore_SqlTable_TransactionType) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_TransferOut formcard =
        new TrlDesk_Card_TransferOut
        (
        context,
        sqltransactiontype.panelformOwner
        );

      formcard.RecordID = intId;

      formcard.LaunchAsMDIForm(true, (ExtDesk_WindowTreeNode)null);
      }
    }
  }
