/*
 * Holds one pie slice's label and value; the chart sums the value's magnitude and may shorten Text
 * in place.
 */
using ExtCore;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace ExtDeskNet{
public class ExtDesk_i_Draw_PieChartItem
{

    public decimal decItems;
	public string  Text;
  	public ExtDesk_i_Draw_PieChartItem(string strText,decimal decItem)
        {



                  Text=strText;
				  decItems=decItem;
         }



}
}
