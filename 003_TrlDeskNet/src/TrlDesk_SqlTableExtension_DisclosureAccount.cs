/*
 * Adapts the DisclosureAccount core table for the desk layer and fills a combo box from that
 * table. The constructor calls RegisterLinks once the base constructor has run. The typed property
 * casts the base table back to its DisclosureAccount type. LoadComboBox is static and builds its
 * own fresh table instance, so it needs no extension object.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for DisclosureAccount.
    /// </summary>
    public class TrlDesk_SqlTableExtension_DisclosureAccount : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqldisclosureaccount"></param>
        public TrlDesk_SqlTableExtension_DisclosureAccount(
            TrlCore_Context context,
            TrlCore_SqlTable_DisclosureAccount sqldisclosureaccount) :
            base(
                context,
                sqldisclosureaccount)
        {
            // This class does not override RegisterLinks, so the inherited implementation runs
            // here.
            RegisterLinks();
        }


        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_DisclosureAccount sqldisclosureaccount
        {
            get
            {
                return (TrlCore_SqlTable_DisclosureAccount)sqltable;
            }
        }

        /// <summary>
        /// Load ComboBox.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="combobox"></param>
        public static void LoadComboBox(
                        TrlCore_Context context,
                        ExtDesk_ComboBox combobox
            )
        {
            TrlCore_SqlTable_DisclosureAccount _sqldisclosureaccount = new TrlCore_SqlTable_DisclosureAccount(context);

            _sqldisclosureaccount.SelectAll();
            _sqldisclosureaccount.SqlLoad(null);

            // The loop runs once per loaded row, so an empty result adds no items. GetData fills
            // the column fields from row intRow before they are read.
            for (int intRow = 0; intRow < _sqldisclosureaccount.dtable.Rows.Count; intRow++)
            {
                _sqldisclosureaccount.GetData(intRow);

                // The shown text joins the bank name and account name with one space, so "Bank A"
                // and "Payroll" give "Bank A Payroll". AccountId is passed as the item's value.
                combobox.Add(_sqldisclosureaccount.BankName.Text + " " + _sqldisclosureaccount.AccountName.Text,
                                _sqldisclosureaccount.AccountId.Data);
            }
        }
    }
}
