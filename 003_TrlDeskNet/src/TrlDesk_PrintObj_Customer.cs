/*
 * Prints a customer entry as one bitmap: Print passes newBmp to AddBitmap and reads none of the
 * other fields, so anything meant to appear must already be drawn into newBmp before Print runs.
 */
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Customer: ExtDeskNet.ExtDesk_i_PrintIprintable
	{
		// columndata only
        public int Id;
        public string Company;
        public string Email;
        public string FirstName;
        public string LastName;
        public string Phone;
        public Bitmap newBmp;

        //----------------------------
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_Customer(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        public bool newPage = false;
        public void Print(ExtDesk_i_PrintElement printelement)
		{
            printelement.AddBitmap(newBmp);
        }
    }
}
