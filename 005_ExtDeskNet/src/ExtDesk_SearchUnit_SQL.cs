/*
 * Search unit with one rich text box where the user types an extra WHERE condition using display
 * column names. Prepare builds the box. GetSql returns empty before Prepare and while the box is
 * blank; otherwise it sends the text through TranslateSQL. TranslateSQL rebuilds the text token by
 * token, drops statement and transaction keywords and semicolons, and maps any other plain word to
 * an internal column name through the table. The Load button replaces the box text with the SQL of
 * a saved favorite search, asking first if the box is not empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_SearchUnit_SQL : ExtDesk_SearchUnit
    {
        /// <summary>
        /// Editable box created by Prepare. Its text is the input to TranslateSQL and is
        /// overwritten by OnClickLoad.
        /// </summary>
        public ExtDesk_RichTextBox ctlAdditionalSql;
        public ExtDesk_RichTextBox ctlGeneratedSql;
        /// <summary>
        /// Table whose TranslateDisplayToInternal maps the words typed by the user to internal
        /// column names. CreateNewInstance passes it to the copy.
        /// </summary>
        public ExtCore.ExtCore_SqlTable sqltable;
        //=============================================================================================================================
        public ExtDesk_SearchUnit_SQL(ExtCore.ExtCore_Context context, ExtCore.ExtCore_SqlTable sqltable) : base(context)
        {
            this.sqltable = sqltable;
            SearchPanelTypeId = 16791;
            SetWidth(503);
            ShowLoadButton = true;
            ShowZoomButton = true;
            return;
        }
        //=============================================================================================================================
        public override void Clear()
        {
            base.Clear();
        }
        //=============================================================================================================================
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The copy shares the table but has no controls until it is prepared.
            ExtDesk_SearchUnit_SQL search = new ExtDesk_SearchUnit_SQL(context, sqltable);
            return search;
        }
        //=============================================================================================================================
        public override string GetSql()
        {
            // Before Prepare the text box does not exist, so the flag is checked before the box is
            // read.
            if (!PrepareCompleted) return "";
            if (ctlAdditionalSql.Text.Trim() == "") return "";
            // The translated text is put in parentheses so it stays one condition when
            // GetSql_Common or the page combines it with other conditions.
            string strExpansion = "(" + TranslateSQL() + ")";
            strExpansion = GetSql_Common(strExpansion);
            return (strExpansion);
        }
        //=============================================================================================================================
        public override void OnClickLoad(object sender, EventArgs evArgs)
        {
            // Opens the favorite-search dialog modally for the master root's table. The finally
            // block frees the dialog's resources on every exit, including the early returns.
            ExtDesk_Compact_FavoriteSearchSave resp = new ExtDesk_Compact_FavoriteSearchSave(context, this);
            resp.TableId = searchrootMaster.sqltable.TableId;
            DialogResult dr = resp.LaunchAsModalDialog();
            try
            {
                if (dr != DialogResult.OK)
                    return;
                // Only a non-empty box needs confirmation before the saved SQL replaces its text.
                if (ctlAdditionalSql.Text != "")
                {
                    dr = ExtDesk_MessageBox.VerifyIntent("SQL from saved search text will replace text already in text box.  Do you wish to proceed?");
                    if (dr != DialogResult.OK)
                        return;
                }
                ctlAdditionalSql.Text = resp.SQL;
            }
            finally
            {
                resp.FreeResources();
            }
            return;
        }
        //=============================================================================================================================
        public override void Prepare()
        {
            // PrepareStarted is raised first and PrepareCompleted last, so GetSql keeps returning
            // empty until the text box exists.
            PrepareStarted = true;
            //********************************************************************************************************************************
            ExtDesk_Layout dl = Prepare_Prolog("Additional SQL WHERE", ExtDesk_Icon.filter24);
            // Moves the layout down 5 pixels, then places a 450 by 100 text box in a single
            // column. The box is anchored on all sides after Prepare_Epilog so it grows with the
            // unit.
            dl.y += 5;
            dl.OpenColumn();
            ctlAdditionalSql = dl.CreateRichTextBox(450, 100, true);
            dl.CloseColumn();
            Prepare_Epilog();
            ctlAdditionalSql.AnchorAllSides();
            //=================================================================================================================================
            PrepareCompleted = true;
        }
        //=============================================================================================================================
        public string TranslateSQL()
        {
            // Tokens come from ExtCore_String.ParseSQL and are compared in upper case. The listed
            // SQL words get spaces around them, statement words and ';' are dropped, and brackets,
            // '<', '=' and '>' are appended with no spaces. If the tokens are Name, = and 'x', the
            // result is " N = 'x' ", where N is the internal name for Name, or Name itself when
            // the table has none.
            string strSource = ctlAdditionalSql.Text;
            string strExpansion = "";
            foreach (string strToken in ExtCore.ExtCore_String.ParseSQL(context, strSource))
            {
                string strU = strToken.ToUpper();
                switch (strU)
                {
                    case "AND":
                    case "NOT":
                    case "OR":
                    case "ON":
                    case "NULL":
                    case "JOIN":
                    case "FROM":
                    case "SELECT":
                    case "WHERE":
                    case "INNER":
                    case "OUTER":
                    case "TABLE":
                    case "COUNT":
                        strExpansion += " " + strToken + " ";
                        continue;

                    case "DROP":
                    case "EXEC":
                    case "BACKUP":
                    case "COMMIT":
                    case "CREATE":
                    case "DELETE":
                    case "INSERT":
                    case "UPDATE":
                    case "ALTER":
                    case "BEGIN":
                    case "GRANT":
                    case "CHECKPOINT":
                    case "EXECUTE":
                    case "RESTORE":
                    case "ROLLBACK":
                    case ";":
                        continue;

                    case "(":
                    case ")":
                    case "<":
                    case "=":
                    case ">":
                        strExpansion += strToken;
                        continue;
                }
                // Empty tokens are skipped because Substring(0, 1) below would throw on them.
                if (strToken.Length == 0) continue;
                // Tokens that start with a single quote are treated as literals and copied without
                // translation.
                if (strToken.Substring(0, 1) == "'")
                {
                    strExpansion += " " + strToken + " ";
                    continue;
                }
                // Tokens whose upper-case form begins with TB are copied unchanged rather than
                // looked up as columns.
                if (ExtCore.ExtCore_String.Substring(context, strU, 0, 2) == "TB")
                {
                    strExpansion += " " + strToken + " ";
                    continue;
                }
                strExpansion += " " + TranslateSQL_Column(strToken) + " ";
            }
            return (strExpansion);
        }
        //=============================================================================================================================
        public string TranslateSQL_Column(string strSource)
        {
            // Falls back to the token itself when the table returns null, so words with no mapping
            // pass through unchanged.
            string strTranslation = sqltable.TranslateDisplayToInternal(strSource);
            if (strTranslation == null)
                strTranslation = strSource;
            return (strTranslation);
        }
    }
}
