/*
 * Gives the voter attribute table a typed context and a typed table accessor only. The constructor
 * calls RegisterLinks, which this class does not override, so search, links and opening rows all
 * come from the base class.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_VoterAttribute
    : ExtCore_SqlTableExtension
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

    public TrlDesk_SqlTableExtension_VoterAttribute
      (
      TrlCore_Context                context,
      TrlCore_SqlTable_VoterAttribute sqlvoterattribute
      )

    : base
      (
      context,
      sqlvoterattribute
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_VoterAttribute sqlvoterattribute
      {
      get
        {
        return (TrlCore_SqlTable_VoterAttribute) this.sqltable;
        }
      }
    }
  }
