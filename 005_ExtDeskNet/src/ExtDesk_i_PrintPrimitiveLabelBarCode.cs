/*
 * Prints an address label as text: a name cut to fit the label width, up to three street lines and
 * the city/state/zip line, each one font height below the last. It reports the label width and
 * zero height, so labels advance sideways, and it leaves the engine's current font set to
 * whichever Arial size it picked.
 */
using System;

using System.Drawing;
using System.Drawing.Text;



namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveLabelBarCode : ExtDesk_i_PrintIPrintPrimitive
	{
		private ExtDesk_i_Draw_LabelAddress addresslabel;

		private int intHeight;
		private int intWidth;


		public ExtDesk_i_PrintPrimitiveLabelBarCode(int intWidthParm, int intHeightParm, ExtDesk_i_Draw_LabelAddress drawaddresslabel )
		{
			addresslabel = drawaddresslabel;
			intWidth = intWidthParm;
			intHeight = intHeightParm;
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0;
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return intWidth;
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
			if(addresslabel == null)
				return;

			// When both Street2 and Street3 are non-empty there can be five lines, so the smaller
			// font is used; this test uses the raw strings, while the lines below test trimmed
			// ones.
			if(addresslabel.Street2 != "" && addresslabel.Street3 != "")
			{
				printengine.PrintFont = printengine.PrintFont_Arial8;
			}
			else
			{
				printengine.PrintFont = printengine.PrintFont_Arial10;
			}
		
			int intLineHeight;
			string strLine;

			// Offset below floatyPos for the next line. It grows only for streets that print, so
			// empty ones leave no gap.
			intLineHeight = printengine.PrintFont.Height;

			strLine = MakeString(printengine,graphics,addresslabel.Name);
			graphics.DrawString(strLine,printengine.PrintFont,printengine.PrintBrush,
				floatxPos,floatyPos,new StringFormat());


			// Trim means the street fields must not be null. Only the name is cut to fit.
			if(addresslabel.Street1.Trim() != "")
			{
				graphics.DrawString(addresslabel.Street1,printengine.PrintFont,printengine.PrintBrush,
				floatxPos,floatyPos + intLineHeight,new StringFormat());
				intLineHeight = intLineHeight + printengine.PrintFont.Height;	
			}


			if(addresslabel.Street2.Trim() != "")
			{
				graphics.DrawString(addresslabel.Street2,printengine.PrintFont,printengine.PrintBrush,
					floatxPos,floatyPos + intLineHeight,new StringFormat());
				intLineHeight = intLineHeight + printengine.PrintFont.Height;	
			}


			if(addresslabel.Street3.Trim() != "")
			{
				graphics.DrawString(addresslabel.Street3,printengine.PrintFont,printengine.PrintBrush,
					floatxPos,floatyPos + intLineHeight,new StringFormat());
				intLineHeight = intLineHeight + printengine.PrintFont.Height;	
			}


			graphics.DrawString(addresslabel.CityStateZip,printengine.PrintFont,printengine.PrintBrush,
				floatxPos,floatyPos + intLineHeight,new StringFormat());

			

		}
		/// <summary>
		/// Removes one trailing character per pass while the measured width is strictly above
		/// intWidth, stopping at 3 characters; e.g. at 10 units a character, a 12-character name
		/// against width 100 ends at 10 characters.
		/// </summary>
		public string MakeString(ExtDesk_i_PrintEngine printengine,Graphics graphics,string strText)
		{
			//this function cuts the string when its measured width
			//is greater than width estimated

			if(MeasureStringWidth(strText,printengine,graphics) > intWidth)
			{
				string strforstorage;
			
				do
				{
					strText = strText.Substring(0,(strText.Length - 1));
					strforstorage = strText;

					if(strforstorage.Length == 3)
					{
						strText = strforstorage;
						break;
					}

				}
				while(MeasureStringWidth(strText,printengine,graphics) > intWidth);  
								

				strText = strforstorage;
			}

			return strText;
		}

		public int MeasureStringWidth(string strText,ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return Convert.ToInt32(graphics.MeasureString(strText, printengine.PrintFont).Width);
		}
	}



}
