/*
 * Gives the employee table a static helper that fills a combo box and a double-click handler that
 * opens the employee card. LoadComboBox queries every employee into a fresh table object.
 * OpenExisting builds the card from the record id and hands it to the owning panel form.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;

    using TrlCore;

	public class TrlDesk_Int_SqlTableExtension_Employee : ExtCore_SqlTableExtension
	{
		new public TrlCore_Context context { get { return (TrlCore_Context) base.context;}}

		public TrlDesk_Int_SqlTableExtension_Employee(TrlCore_Context context, TrlCore_SqlTable_Employee sqlemployee) : base(context, sqlemployee)
		{
			RegisterLinks();
		}

		public TrlCore_SqlTable_Employee sqlemployee { get { return (TrlCore_SqlTable_Employee) sqltable;}}

        public static void LoadComboBox(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_Employee sqltable = new TrlCore_SqlTable_Employee( context) ;
            sqltable.SelectAll();
            sqltable.SqlLoad();
            // Adds one entry per loaded row, labelled first name, a space, then last name, and
            // keyed by EmployeeId. For FirstName "X" and LastName "Y" the label is "X Y". If no
            // rows load, nothing is added.
            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                combobox.Add( sqltable.FirstName.Text + " " + sqltable.LastName.Text, sqltable.EmployeeId.Data);
            }
        }
        // gets called on double-clicking the cell in table view
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Form card;
            ExtDesk_Panel_Form panelform;
            // This cast throws InvalidCastException if panelformOwner is not an
            // ExtDesk_Panel_Form.
            panelform = (ExtDesk_Panel_Form)  sqltable.panelformOwner;
            card = new TrlDesk_Int_Card_Employee( context, intId, panelform.formContainer);
            panelform.CallDialogDepending( card);
        }
    }
}
