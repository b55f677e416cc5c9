/*
 * Holds one bar's label and value; the 3D bar chart reads Text for its legend and decItems for the
 * bar height. Add places further items, each built with the same context, into a nested list that
 * is created on first use.
 */
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_i_Draw_BarChartItem
    {
        public ExtCore_Context context { get; set; }

        public decimal decItems;
        public ExtCore_ArrayList _BarItemList;
        public string Text;

        public ExtDesk_i_Draw_BarChartItem(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_i_Draw_BarChartItem(ExtCore_Context context, string strText, decimal decItem)
        {
            this.context = context;
            Text = strText;
            decItems = decItem;
        }

        public void Add(string strText, decimal decItem)
        {
            ExtDesk_i_Draw_BarChartItem NewBarItem = new ExtDesk_i_Draw_BarChartItem(context, strText, decItem);

            if (_BarItemList == null)
            {
                _BarItemList = new ExtCore_ArrayList(context);
            }

            _BarItemList.Add(NewBarItem);
        }
    }
}
