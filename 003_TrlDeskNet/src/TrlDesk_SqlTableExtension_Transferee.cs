/*
 * Links transferee rows to a card. RegisterLinks, run by the constructor, makes the TransfereeId
 * and CommitteeName columns links. OpenExisting opens the clicked id in a TrlDesk_Card_TransferOut
 * card as an MDI form.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_Transferee: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_Transferee
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_Transferee sqltransferee
      )

    : base
      (
      context,
      sqltransferee
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_Transferee sqltransferee
      {
      get
        {
        return (TrlCore_SqlTable_Transferee) this.sqltable;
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
        sqltransferee.panelformOwner
        );

      formcard.RecordID = intId;

      // Non-modal, so the method returns while the card stays open, and no grid refresh follows.
      formcard.LaunchAsMDIForm(true, (ExtDesk_WindowTreeNode)null);
      }

    public override void RegisterLinks() // overridden
      {
      sqltransferee.TransfereeId.RegisterLink();
      sqltransferee.CommitteeName.RegisterLink();
      }
    }
  }
