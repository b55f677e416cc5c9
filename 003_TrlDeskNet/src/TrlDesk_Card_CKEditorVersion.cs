/*
 * Card for creating, editing and deleting CKEditor version rows, each made up of a version, a
 * build, a folder name and a rich-text note. Validate rejects blank fields and then runs duplicate
 * lookups through a second table object, so the bound table's row is never changed. ActionApply
 * saves through the standard path and then reloads the fund table and the global fund list. The
 * note panel needs its own PrepareControls_After call once layout is done.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_CKEditorVersion : TrlDesk_Panel_Card
    {
        public ExtDesk_TextBox ctlBuild;
        public ExtDesk_TextBox ctlFolderName;
        public ExtDesk_TextBox ctlVersion;
        public ExtDesk_RichTextPanel ctlNote;
        public TrlCore_SqlTable_CKEditorVersion sqlckeditorversion;


        public TrlDesk_Card_CKEditorVersion(TrlCore_Context context, Object objCreator) : base(context, objCreator)
        {
            sqlckeditorversion = new TrlCore_SqlTable_CKEditorVersion(context);
            WindowId = 51984;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = true;
            sqltable = sqlckeditorversion;
        }


        public override void ActionApply()
        {
            // The save must finish before the reloads, so that they read the committed data.
            StandardApply();
            // The null and true arguments are passed straight to SqlLoad.
            sqlckeditorversion.sqldatabase.sqlfund.SqlLoad(null, true);
            context.@global.GetFunds(true);
        }


        public override void ActionDelete()
        {
            // No extra steps are taken on delete, unlike apply.
            StandardDelete();
        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            layout.OpenColumn();
            // The three text boxes are bound to their columns; Validate reads their Text and
            // Modified state.
            ctlVersion = layout.CreateTextBox("Version", 120, sqlckeditorversion.Version, true, 0, 0);
            ctlBuild = layout.CreateTextBox("Build", 120, sqlckeditorversion.Build, true, 0, 0);
            ctlFolderName = layout.CreateTextBox("Folder", 120, sqlckeditorversion.FolderName, true, 0, 0);
            layout.OpenGroup("Note");
            ctlNote = layout.CreateRichTextPanel(400, 200, sqlckeditorversion.Note);
            layout.CloseGroup();
            layout.CloseColumn();
        }


        public override void PrepareControls_After()
        {
            // Forwards the post-layout step to the note panel, which the base class would not
            // otherwise reach.
            ctlNote.PrepareControls_After();
        }


        /// <summary>
        /// Returns 1 after showing the first error found and 0 when every check passes. The blank
        /// checks run in the order version, build, folder.
        /// </summary>
        public override int Validate()
        {
            // A separate query object is used so that the filters and reads below leave the card's
            // bound row untouched.
            TrlCore_SqlTable_CKEditorVersion sqlckeditorversionX = new TrlCore_SqlTable_CKEditorVersion(context); 
            // Trim means a value of spaces only counts as empty.
            if (ctlVersion.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a version.");
                return 1;
            }
            if (ctlBuild.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a build value.");
                return 1;
            }
            if (ctlFolderName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a foldername.");
                return 1;
            }
            //Prevent duplicate fields.
            sqlckeditorversionX.SelectColumn(sqlckeditorversionX.CKEditorVersionId);
            // New records always run both lookups. Existing records run a lookup only for fields
            // the user changed.
            if (CreateNewFlag == true)
            {
                sqlckeditorversionX.AltWhere(sqlckeditorversionX.Version, "=", ctlVersion.Text);
                sqlckeditorversionX.AltWhereAnd(sqlckeditorversionX.Build, "=", ctlBuild.Text);
                int recordCountV = sqlckeditorversionX.SqlReadConditional();
                if (recordCountV == 0)
                {
                    ExtDesk_Util.DisplayError(this, "CKEditor version \"" + ctlVersion.Text + " [Build " + ctlBuild.Text + "]\" already exists.");
                    return 1;
                }
                // This second query filters on the folder name only, so a clash is checked
                // independently of version and build.
                sqlckeditorversionX.AltWhere(sqlckeditorversionX.FolderName, "=", ctlFolderName.Text);
                recordCountV = sqlckeditorversionX.SqlReadConditional();
                if (recordCountV == 0)
                {
                    ExtDesk_Util.DisplayError(this, "A CKEditor version with folder name \"" + ctlFolderName.Text + "\" already exists.");
                    return 1;
                }
            }
            else
            {
                // Modified alone is not enough. The text must also differ from the stored value,
                // so retyping the same value skips the lookup.
                if (ctlVersion.Modified == true || ctlBuild.Modified == true)
                {
                    // The comparison ignores case, so changing "1.0a" to "1.0A" runs no lookup.
                    // The single | evaluates both sides.
                    if (ctlVersion.Text.ToLower() != sqlckeditorversion.Version.Text.ToLower() | ctlBuild.Text.ToLower() != sqlckeditorversion.Build.Text.ToLower())
                    {
                        sqlckeditorversionX.AltWhere(sqlckeditorversion.Version, "=", ctlVersion.Text);
                        sqlckeditorversionX.AltWhereAnd(sqlckeditorversionX.Build, "=", ctlBuild.Text);
                        int recordCountV = sqlckeditorversionX.SqlReadConditional();
                        if (recordCountV == 0)
                        {
                            ExtDesk_Util.DisplayError(this, "CKEditor version \"" + ctlVersion.Text + " [Build " + ctlBuild.Text + "]\" already exists.");
                            return 1;
                        }
                    }
                }
                if (ctlFolderName.Modified == true)
                {
                    // As above, a change in case only to the folder name skips the lookup.
                    if (ctlFolderName.Text.ToLower() != sqlckeditorversion.FolderName.Text.ToLower())
                    {
                        sqlckeditorversionX.AltWhere(sqlckeditorversionX.FolderName, "=", ctlFolderName.Text);
                        int recordCountV = sqlckeditorversionX.SqlReadConditional();
                        if (recordCountV == 0)
                        {
                            ExtDesk_Util.DisplayError(this, "A CKEditor version with folder name \"" + ctlFolderName.Text + "\" already exists.");
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }


        public override void VerifyParameters()
        {
            //Do not verify parameters.
        }
    }
}
