/*
 * Adapts the tweet table for the desktop UI. It offers no search form, and opening a row shows the
 * tweet card for that id as a modal dialog. Links come from the base RegisterLinks, since this
 * class does not override it.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_Tweet: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_Tweet
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_Tweet sqltweet
      )

    : base
      (
      context,
      sqltweet
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_Tweet sqltweet
      {
      get
        {
        return (TrlCore_SqlTable_Tweet) this.sqltable;
        }
      }

    public override object GetSearch() // overridden
      {
      // A null result means the tweet table has no search object.
      return null; // This is acceptable.
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_Tweet formcard =
        new TrlDesk_Card_Tweet
        (
        context,
        sqltweet.panelformOwner
        );

      formcard.RecordID = intId;

      formcard.LaunchAsModalDialog(true);
      }
    }
  }
