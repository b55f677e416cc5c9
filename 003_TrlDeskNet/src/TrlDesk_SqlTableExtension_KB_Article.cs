/*
 * Gives the knowledge-base article table a search editor bound to it. OpenExisting and
 * RegisterLinks are both empty, so the constructor's RegisterLinks call adds no links.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_KB_Article : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_KB_Article(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlTable_KB_Article sqlkbarticle) : base(context, sqlkbarticle)
        {
            RegisterLinks();
        }
        public ExtCore.ExtCore_SqlTable_KB_Article sqlkbarticle { get { return (ExtCore_SqlTable_KB_Article)sqltable; } }

        /// <summary>
        /// Each call builds a new search editor and points its sqlkb_article at this table.
        /// </summary>
        public override Object GetSearch()
        {
            TrlDesk_Search_KB_Article SearchEditor;
            SearchEditor = new TrlDesk_Search_KB_Article(context);
            SearchEditor.sqlkb_article = this.sqlkbarticle;
            return SearchEditor;
        }

        /// <summary>
        /// Empty override: a request to open an existing article returns without showing anything.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
        }

        public override void RegisterLinks()
        {
        }
    }
}
