/*
 * Binds the IQ_MapBoundaries table to the desktop UI with minimal behaviour. The typed context and
 * table properties are available. GetSearch returns null, so no search panel is built.
 * OpenExisting has an empty body, so double-clicking a row opens nothing.
 */
namespace TrlDeskNet
{
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_IQ_MapBoundaries : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_IQ_MapBoundaries(TrlCore_Context context, TrlCore_SqlTable_IQ_MapBoundaries sqliqmapboundaries) : base(context, sqliqmapboundaries)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_IQ_MapBoundaries sqliqmapboundaries { get { return (TrlCore_SqlTable_IQ_MapBoundaries) sqltable;}}

        public override object GetSearch()
        {
            return null;
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
        }
    }
}
