/*
 * Links transferer rows to a card. RegisterLinks, run by the constructor, makes the TransfererId
 * and CommitteeName columns links. OpenExisting opens the clicked id in a TrlDesk_Card_Transferer
 * card as an MDI form.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_Transferer: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_Transferer
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_Transferer sqltransferer
      )

    : base
      (
      context,
      sqltransferer
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_Transferer sqltransferer
      {
      get
        {
        return (TrlCore_SqlTable_Transferer) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_Transferer formcard =
        new TrlDesk_Card_Transferer
        (
        context,
        sqltransferer.panelformOwner
        );

      formcard.RecordID = intId;

      // Non-modal, so the method returns while the card stays open, and no grid refresh follows.
      formcard.LaunchAsMDIForm(true, (ExtDesk_WindowTreeNode)null);
      }

    public override void RegisterLinks() // overridden
      {
      sqltransferer.TransfererId.RegisterLink();
      sqltransferer.CommitteeName.RegisterLink();
      }
    }
  }
