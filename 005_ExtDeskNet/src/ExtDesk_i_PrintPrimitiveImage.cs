/*
 * Draws a bitmap at its pixel size at the given position. The flag chooses whether it advances the
 * layout downward (height plus 3) or sideways (width plus 5), never both.
 */
using System.Drawing;


namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveImage : ExtDesk_i_PrintIPrintPrimitive
	{
		bool NewLine;
		Bitmap newBmp;

		public ExtDesk_i_PrintPrimitiveImage(Bitmap bitmapAdd,bool flgValue)
		{
			NewLine = flgValue;
			newBmp = bitmapAdd;	
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			if(NewLine)
				return newBmp.Height + 3;
			else
				return 0;
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			if(NewLine)
				return 0;
			else
				return newBmp.Width + 5;
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
				graphics.DrawImage(newBmp,floatxPos,floatyPos,newBmp.Width,newBmp.Height); 
		}

	}
}
