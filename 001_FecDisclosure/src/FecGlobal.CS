using systemdrawing=System.Drawing;
using drawingrectf=System.Drawing.RectangleF;
using drawingsizef=System.Drawing.SizeF;
using componentmodel=System.ComponentModel;
using io=System.IO;
using System.Drawing;
using System.Xml.Xsl;
using ExtCore;
namespace FecDisclosure
{
	public class FecGlobal
	{
		public TrlCore.TrlCore_Context context { get; set; }
		public FecGlobal(TrlCore.TrlCore_Context context)
		{
			this.context = context;
		}
	}

}
