/*
 * Opens voted type records in a TrlDesk_Card_VoterElectionTypes card. OpenExisting sets the id and
 * calls Prepare before showing the modal dialog, then frees the card once it closes. No grid
 * refresh follows, and links come from the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_VotedType: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_VotedType
      (
      TrlCore_Context         context,
      TrlCore_SqlTable_VotedType sqlvotedtype
      )

    : base
      (
      context,
      sqlvotedtype
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_VotedType sqlvotedtype
      {
      get
        {
        return (TrlCore_SqlTable_VotedType) this.sqltable;
        }
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_VoterElectionTypes formcard =
        new TrlDesk_Card_VoterElectionTypes
        (
        context,
        sqlvotedtype.panelformOwner
        );

      formcard.RecordID = intId;

      formcard.Prepare();
      formcard.LaunchAsModalDialog();
      formcard.FreeResources();
      }
    }
  }
