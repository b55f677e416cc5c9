/*
 * Provides a form card for viewing and editing one employee master record. The constructor creates
 * the employee SQL table object, sets the window and toolbar options and assigns the table to the
 * base `sqltable`. `PrepareControls` then lays out a General group of text boxes, each bound to
 * one column of that table. The File menu gets print preview and print entries. Other helpers
 * recolor the card's child controls, add a property grid for any object, or forward the close
 * event.
 */
using System;
using System.Resources;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using static System.Net.Mime.MediaTypeNames;
using System.Drawing.Drawing2D;

namespace TrlDeskNet
{
    public class TrlDesk_Card_CompEmployee
      : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Employee master table edited by this card. The constructor also stores it in the base
        /// `sqltable`, so both names refer to the same object.
        /// </summary>
        public TrlCore_SqlTable_CompEEMaster sqleemaster;

        /// <summary>
        /// Text box fields that stay null until `PrepareControls` assigns them.
        /// </summary>
        private ExtDesk_TextBox ctlEmail             ;
        private ExtDesk_TextBox ctlEmpNumb           ;
        private ExtDesk_TextBox ctlFirstName         ;
        private ExtDesk_TextBox ctlLastName          ;
        private ExtDesk_TextBox ctlMiddleName        ;
        private ExtDesk_TextBox ctlSSN               ;
        private ExtDesk_TextBox ctlSupervisor        ;

        /// <summary>
        /// Each `GetProperties` call overwrites this field with a newly created grid.
        /// </summary>
        private          ExtDesk_PropertyGrid   Pgrid;

        public TrlDesk_Card_CompEmployee(TrlCore_Context context, object objCreator)
            : base(context, objCreator)
        {
            // Created before the `sqltable` assignment below, so the base class receives this
            // instance.
            sqleemaster = new TrlCore_SqlTable_CompEEMaster(context, true);

            WindowId                  = 51986;
            WindowPreferenceVersion   = 1;
            IncludeTabControl         = true;

            // Save, Cancel and Save-and-Close are shown while Delete and Print are hidden;
            // printing is still reachable through the File menu entries.
            ShowSaveButton            = true;
            ShowCancelButton          = true;
            ShowDeleteButton          = false;
            ShowPrintButton           = false;
            ShowSaveAndCloseButton    = true;

            EnableMenuFile            = true;

            sqltable                  = sqleemaster;
        }

        /// <summary>
        /// Starts the recoloring pass from this card's own `Controls` collection at level 1.
        /// </summary>
        public void ChangeControl()
        {
            int intLevel = 1;
            ChangeControl(Controls, intLevel);
        }

        /// <summary>
        /// Sets a red background and blue text on each control directly in the given collection.
        /// The method does not call itself, so controls nested inside those children keep their
        /// colors.
        /// </summary>
        public void ChangeControl(
            System.Windows.Forms.Control.ControlCollection controlcollection,
            int                                             intLevel)
        {
            intLevel ++;
            foreach (System.Windows.Forms.Control ctl in controlcollection)
            {
                ctl.BackColor = System.Drawing.Color.Red;
                ctl.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// Has the standard event handler signature; it recolors only when the card has at least
        /// one child control.
        /// </summary>
        public void GetControls(object sender, EventArgs evArgs)
        {
            if (HasChildren) ChangeControl();
        }

        /// <summary>
        /// Builds a property grid docked on the right that shows the public properties of `Obj`,
        /// then adds it to `Layout_Card.CtrlsCurrent`. A second call adds another grid, and the
        /// field then points only to the newest one.
        /// </summary>
        public void GetProperties(object Obj)
        {
            Pgrid = new ExtDesk_PropertyGrid(context);
            Pgrid.CommandsVisibleIfAvailable      = true;
            Pgrid.Dock                            = System.Windows.Forms.DockStyle.Right;
            Pgrid.LargeButtons                    = false;
            Pgrid.LineColor                       = System.Drawing.SystemColors.ScrollBar;
            Pgrid.Location                        = new System.Drawing.Point(448, 0);
            Pgrid.Name                            = "propertyGrid1";
            Pgrid.Size                            = new System.Drawing.Size(292, 522);
            Pgrid.TabIndex                        = 1;
            Pgrid.Text                            = "propertyGrid1";
            Pgrid.ViewBackColor                   = System.Drawing.SystemColors.Window;
            Pgrid.ViewForeColor                   = System.Drawing.SystemColors.WindowText;

            Pgrid.SelectedObject = Obj;

            Layout_Card.CtrlsCurrent.Add(Pgrid);
        }

        /// <summary>
        /// Shows a fixed message box and does nothing else.
        /// </summary>
        private void LoadXP(object sender, EventArgs eventargs)
        {
            MessageBox.Show("Loading XP");
        }

        public void OnClickLogonUser(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
        }

        /// <summary>
        /// Forwards the close event to the `StandardClosed` override of this class.
        /// </summary>
        public void OnClosed(object objWork, EventArgs eventargs)
        {
            StandardClosed();
        }

        protected override void PrepareControls(
            ExtDesk_Panel  panel,
            ExtDesk_Layout layout)
        {
            // Routes layout activity events to `ActionActivity`.
            layout.EventHandler_Activity = new EventHandler(ActionActivity);

            layout.OpenColumn();
            ExtDesk_GroupBox ctlgroupgeneral   = layout.OpenGroup("General");
            // Each box is bound to the matching `sqleemaster` column. The four name-like fields
            // get `PrepareFirstCharUpper`; SSN, Employee # and Email do not.
            ctlSSN                             = layout.CreateTextBox("SSN"             , 100, sqleemaster.SSN         , true, 0, 0);
            ctlEmpNumb                         = layout.CreateTextBox("Employee #"      ,  50, sqleemaster.EmpNumb       , true, 0, 0);
            ctlLastName                        = layout.CreateTextBox("Last Name"       ,  240, sqleemaster.LastName       , true, 0, 0); ctlLastName.PrepareFirstCharUpper();
            ctlFirstName                       = layout.CreateTextBox("First Name"      ,  240, sqleemaster.FirstName      , true, 0, 0); ctlFirstName.PrepareFirstCharUpper();
            ctlMiddleName                      = layout.CreateTextBox("Middle Name"     ,  240, sqleemaster.MiddleName     , true, 0, 0); ctlMiddleName.PrepareFirstCharUpper();
            ctlSupervisor                      = layout.CreateTextBox("Supervisor"      ,  240, sqleemaster.Supervisor     , true, 0, 0); ctlSupervisor.PrepareFirstCharUpper();
            ctlEmail                           = layout.CreateTextBox("Email"           , 350, sqleemaster.Email           , true, 0, 0);

            // The group and the column close in the reverse of the order they were opened.
            layout.CloseGroup();
            layout.CloseColumn();
        }

        /// <summary>
        /// Adds nothing to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(
            ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem       menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(
            ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem       menufileinternalsi)
        {
            // Both entries use print handlers inherited from the base card.
            menufile.Add  ("Print Preview..."                  , OnClickPrintPreview);
            menufile.Add  ("Print..."                          , OnClickPrint       );
        }

        public void SetTitle(
            string strApplication,
            string strText)
        {
        }

        /// <summary>
        /// This override has an empty body, so the `OnClosed` call that reaches it performs no
        /// further work here.
        /// </summary>
        public override void StandardClosed()
        {
        }

    }
}
