/*
 * Serves the email template table with a search panel and a static helper that fills a combo box
 * with template names. OpenExisting opens the template in an email writer card in template editing
 * mode. It prepares that card asynchronously, launches it with the logged-on user's contact id and
 * email address, and then shows it as an MDI child.
 */
namespace TrlDeskNet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;


    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailTemplate
    public class TrlDesk_SqlTableExtension_EmailTemplate
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailTemplate(TrlCore_Context context, TrlCore_SqlTable_EmailTemplate sqlemailtemplate)
           : base(context, sqlemailtemplate)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailTemplate           sqlemailtemplate
        {
            get
            {
                return ((TrlCore_SqlTable_EmailTemplate)(sqltable));
            }
        }


        public override object GetSearch()
        {
            TrlDesk_Search_EmailTemplate           panelsearch = new TrlDesk_Search_EmailTemplate(context);

            panelsearch.sqlemailtemplate = sqlemailtemplate;

            return panelsearch;
        }

        /// <summary>
        /// The helper uses a fresh template table, not an extension's table, and the sqlconn
        /// argument goes unused.
        /// </summary>
        public static void              LoadComboBox(TrlCore_Context context, ExtCore_SqlConn sqlconn, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_EmailTemplate          tableemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);

            // Only the id and name columns are selected, and rows are ordered by Name.
            tableemailtemplate.SelectColumn(tableemailtemplate.EmailTemplateId);
            tableemailtemplate.SelectColumn(tableemailtemplate.Name);
            tableemailtemplate.SetOrder(tableemailtemplate.Name);

            ExtDesk_Compact_LoadTable         compact = new ExtDesk_Compact_LoadTable(context, null);

            compact.Text = "Load email template names";

            compact.sqltable = tableemailtemplate;

            // The table is handed to a modal load dialog, and the combo box is filled from it only
            // after that dialog closes and is freed.
            compact.LaunchAsModalDialog();

            compact.FreeResources();

            combobox.Add("<none>", 0);

            combobox.LoadSqlTable(tableemailtemplate, tableemailtemplate.Name, tableemailtemplate.EmailTemplateId);

        }

        /// <summary>
        /// Because this is async void, the caller regains control at the first await, before the
        /// writer card appears.
        /// </summary>
        public override async void            OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_Email_Writer_Template        panelcerdemailwritertemplate = new TrlDesk_Card_Email_Writer_Template(context, (ExtDesk_Form)sqlemailtemplate.formOwner);
            panelcerdemailwritertemplate.TemplateEditingMode = true;
            panelcerdemailwritertemplate.TemplateID = intId;
            
            await panelcerdemailwritertemplate.PrepareAsync();

            // Launch receives the ContactId and EmailAddress of the voter record behind the
            // logged-on user.
            panelcerdemailwritertemplate.Launch(context.global.sqluserLogon.sqlvoter.ContactId.Data, context.global.sqluserLogon.sqlvoter.EmailAddress.Text);

            panelcerdemailwritertemplate.LaunchAsMDIForm();         

        }

        public override void            RegisterLinks()
        {
            sqlemailtemplate.EmailTemplateId.RegisterLink();
            sqlemailtemplate.Name.RegisterLink();
        }
    }
    #endregion
}
