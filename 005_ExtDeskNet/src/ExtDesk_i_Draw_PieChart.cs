/*
 * Draws a pie chart of labelled decimal values onto a supplied Graphics, either flat or with a
 * drawn depth. Callers fill _PieItemList through Add, or pass a list to Create_Printobj or
 * Create_Printobj3d, which set the drawing origin and then call Draw or Draw3D. Both drawing
 * methods sum absolute values and sweep each slice up to the running total's share of 360 degrees.
 * They take one random brush per item from GetBrushes and write a legend box whose labels
 * MakePieString shortens to fit. Create_Bitmap and Create_Bitmap3d supply a white 500 by 400
 * canvas and keep its Graphics in a field.
 */
using ExtCore;
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
namespace ExtDeskNet{
public class ExtDesk_i_Draw_PieChart
{
	public ExtCore_Context context { get; set; }
	public ExtDesk_i_Draw_PieChartItem PieItem;
	// Create a list to hold the values
	public ArrayList _PieItemList;
	public  string				   ChartTitle= "Use: ChartTitle=Name";

	/// <summary>
	/// One SolidBrush per item, indexed like _PieItemList; GetBrushes rebuilds it on each draw, so
	/// it must run before the slices or the legend read colors[i].
	/// </summary>
	ArrayList colors;
	SolidBrush Brush;
	Graphics Graphics;
	int intWidth;
	int intHeight;

	//Coordinates for the starting point.
	float xPos;
	float yPos;

     public ExtDesk_i_Draw_PieChart(ExtCore_Context context ){this.context = context; }

		public void Add(string strText,decimal intTest)
		{
		    ExtDesk_i_Draw_PieChartItem tp=new ExtDesk_i_Draw_PieChartItem(
 			strText,intTest);
			// The list is created on first Add, so Draw and Draw3D treat a list that was never
			// added to as no data.
			if (_PieItemList== null)_PieItemList=new ArrayList();
			_PieItemList.Add(tp);
		}
		public Bitmap Create_Bitmap ()
		{
			this.yPos=0f;
			this.xPos =0f;
		    this.intWidth=  500;
			this.intHeight=400;
			Bitmap bitmap=  new Bitmap(intWidth, intHeight,PixelFormat.Format32bppArgb);
			// The Graphics stays in the field and is not disposed here. The fill starts at 1,1, so
			// the top row and left column keep the new bitmap's transparent pixels.
			Graphics	= Graphics.FromImage(bitmap);
			Brush		= new SolidBrush(Color.White);
			Graphics.FillRectangle(Brush, 1,1, intWidth,intHeight);
			Brush.Dispose();

		  return bitmap;
   		}
		public Bitmap Create_Bitmap3d ()
		{
			this.yPos=0f;
			this.xPos =0f;
		    this.intWidth=  500;
			this.intHeight=400;
			Bitmap bitmap=  new Bitmap(intWidth, intHeight,PixelFormat.Format32bppArgb);
			Graphics	= Graphics.FromImage(bitmap);
			Brush		= new SolidBrush(Color.White);
			Graphics.FillRectangle(Brush, 1,1, intWidth,intHeight);
			Brush.Dispose();

		  return bitmap;
   		}
		public void Create_Printobj (ArrayList _PieItemList, float yPosX,float xPosX ,Graphics  Graphics ,Rectangle elementBounds,int  intHeightx)
		{
				// Replaces any items collected through Add with the given list; the bounds only
				// set intWidth, which the drawing methods do not read.
				this._PieItemList = _PieItemList;
				this.yPos = yPosX;
				this.xPos = xPosX;
				this.intWidth= elementBounds.Left - elementBounds.Right;
				this.intHeight= intHeightx;
				Draw(Graphics);
		 }
		public void Create_Printobj3d (ArrayList _PieItemList, float yPosX,float xPosX ,Graphics  Graphics ,Rectangle elementBounds,int  intHeightx)
		{
				this._PieItemList = _PieItemList;
				this.yPos = yPosX;
				this.xPos = xPosX;
				this.intWidth= elementBounds.Left - elementBounds.Right;
				this.intHeight= intHeightx;
			    Draw3D(Graphics);
		 }
		public void Draw (Graphics Graphics)
		{    Font PrintFont= ExtDesk_Font.Verdana_10pt_Regular;
			 SolidBrush Brushx=new SolidBrush(Color.Black);

		     PrintFont=  ExtDesk_Font.Arial_12pt_Regular;
			 Graphics.DrawString(ChartTitle , PrintFont, Brushx , 20+this.xPos, 5+this.yPos);

			if (_PieItemList== null)
					{
					PrintFont=ExtDesk_Font.Arial_12pt_Regular;
					Graphics.DrawString("****No Data to Display****", PrintFont, Brushx,50 +this.xPos ,50+this.yPos);
					return;
					}
			PrintFont=  ExtDesk_Font.Arial_8pt_Regular;


			GetBrushes();
			decimal decTotalValues;
			decTotalValues=0;
			// The total uses absolute values, so a negative item still gets a slice of its size:
			// items 30, -10 and 60 total 100.
			for (int i = 0; i <this._PieItemList.Count ;i ++)
			{ PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
			     if (PieItem.decItems  < 0)
				 { decTotalValues += -PieItem.decItems;    }
				 else
				 { decTotalValues += PieItem.decItems;    }
			}

			float intOldSwing = 0;
			float intSwing = 0;
			decimal decRunningTotal =0;
			float flRunningHeight =0;

			 for (int  i=0;i<this._PieItemList.Count;i++)
			 { PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
			     if (PieItem.decItems  < 0)
				 {decRunningTotal += -PieItem.decItems;    }
				 else
				 { decRunningTotal += PieItem.decItems;    }

			 	 intOldSwing = intSwing;
				 // Each slice ends at the cumulative share of the circle. With 30, -10 and 60 the
				 // end angles are 108, 144 and 360, and each sweep is the difference from the
				 // previous end.
				 intSwing=(float) (decRunningTotal / decTotalValues) * 360f;

				 // All slices share one 200 by 200 bounding box at 10,25 from the origin; FillPie
				 // angles run clockwise from the positive x axis.
				 Graphics.FillPie((SolidBrush)colors[i],10+this.xPos, 25+this.yPos, 200f, 200f,  intOldSwing,intSwing- intOldSwing);
				// Adds one 8pt line height per item; the sum later sets the legend box height.
				flRunningHeight+=PrintFont.GetHeight(Graphics);
			 }
			 int v1 = 20+(int) this.yPos;
			 int h1 = 235+(int) this.xPos;
			 int w1 = 150;
			 SolidBrush Brush;
			 Brush=new SolidBrush(Color.Aqua);

			 // The legend box sits right of the pie at x 235, and its height is the summed line
			 // heights plus 25.
			 Graphics.DrawRectangle(new Pen(Color.Black , 2),h1 ,v1, w1 , flRunningHeight+25);
			for(int i=0;i< this._PieItemList.Count ;i++){
				Brush=(SolidBrush)colors[i] ;
				PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
				// Rows step down by the font's integer Height times the index, and each 8 by 8
				// swatch uses the same brush as its slice.
				Graphics.FillRectangle(Brush,5 +h1 ,v1    +(PrintFont.Height  * i) +5  ,8,8);
				// The shortened label is written back into the item, so it stays shortened in the
				// list for later draws.
				PieItem.Text= MakePieString(PieItem.Text, PrintFont,  Graphics ,w1-28);
			    Graphics.DrawString (PieItem.Text,PrintFont,Brushx, 20+h1,v1   +(PrintFont.Height  * i) +1);
			  }


		}
		public void Draw3D (Graphics Graphics)
		{
			 Font PrintFont= ExtDesk_Font.Arial_8pt_Regular;
			 SolidBrush Brushx=new SolidBrush(Color.Black);

			 int AA,i;
			 // The 3D pie is an ellipse 200 wide and 100 high at 50,25 from the origin, which
			 // gives the circle its tilted look.
			 float  X=50 + this.xPos;
			 float  Y=25+this.yPos;
			 int H=200;
			 int V=100;

		     PrintFont=  ExtDesk_Font.Arial_12pt_Regular;
			 Graphics.DrawString(ChartTitle , PrintFont, Brushx , 20+this.xPos, 5+this.yPos);

			if (_PieItemList== null)
					{
					PrintFont=ExtDesk_Font.Arial_12pt_Regular;
					Graphics.DrawString("****No Data to Display****", PrintFont, Brushx,50 +this.xPos ,50+this.yPos);
					return;
					}
			PrintFont=  ExtDesk_Font.Arial_8pt_Regular;


			GetBrushes();
			decimal decTotalValues;
			decTotalValues=0;
			for (i = 0; i <this._PieItemList.Count ;i ++)
			{ PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
			     if (PieItem.decItems  < 0)
				 { decTotalValues += -PieItem.decItems;    }
				 else
				 { decTotalValues += PieItem.decItems;    }
			}

			float intOldSwing = 0;
			float intSwing = 0;
			decimal decRunningTotal =0;
			float flRunningHeight =0;
			SolidBrush BrushA=new SolidBrush(Color.Aqua);


			 Graphics.SmoothingMode =System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			 for (  i=0;i<this._PieItemList.Count;i++)
			 { PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
			     if (PieItem.decItems  < 0)
				 {decRunningTotal += -PieItem.decItems;    }
				 else
				 { decRunningTotal += PieItem.decItems;    }

			 	 intOldSwing = intSwing;
				 intSwing=(float) (decRunningTotal / decTotalValues) * 360f;
				BrushA=(SolidBrush)colors[i];
			// Only slices starting at or before 180 degrees get depth; with clockwise angles these
			// start in the lower half of the ellipse, where a side wall would show.
			if (intOldSwing<=180)
				{

				Console.Write("\nPieItemName="+PieItem.Text+"\n");
				// Ten hatched copies, each shifted down one more pixel, build a 10-pixel side
				// wall; the solid slice is then painted on top at Y.
				for(AA=0;AA<10;AA++)
					{
                    Graphics.FillPie(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50,BrushA.Color),X, Y+AA, (float)H, (float)V, intOldSwing, intSwing-intOldSwing);
					}
				 Graphics.FillPie(BrushA,X, Y, (float)H, (float)V, intOldSwing, intSwing-intOldSwing);
				}
 				else
				 {
				 Graphics.FillPie(BrushA,X,Y, (float)H, (float)V, intOldSwing, intSwing-intOldSwing);
 				 }

				flRunningHeight+=PrintFont.GetHeight(Graphics);
			 }

			 // The legend starts at x 265, further right than the flat chart's 235, because this
			 // pie starts at 50 rather than 10.
			 int h1=265+ (int) this.xPos;
			 int v1= 20 + (int) this.yPos;
			 int   w1 = 150;
			 Graphics.DrawRectangle(new Pen(Color.Black , 2),h1 ,v1, w1 , flRunningHeight+25);

			for( i=0;i< this._PieItemList.Count ;i++)
				{  BrushA=(SolidBrush)colors[i] ;
				PieItem =(ExtDesk_i_Draw_PieChartItem)_PieItemList[i];
				Graphics.FillRectangle(BrushA,5 +h1 ,v1    +(PrintFont.Height  * i) +5  ,8,8);
				PieItem.Text= MakePieString(PieItem.Text, PrintFont,  Graphics ,w1-28);
			    Graphics.DrawString (PieItem.Text,PrintFont,Brushx, 20+h1,v1   +(PrintFont.Height  * i) +1);
			  }


		}
		//***************************************
		public void  GetBrushes()
		{
		     // Builds one random opaque brush per item. The red bound shrinks with the index,
		     // 255/(i+1), so item 0 gets red up to 254 and item 4 gets red below 51.
		     colors = new ArrayList();
			 int i;
		      Random r=new Random();
			for( i=0;i<this._PieItemList.Count ;i++)
				{
				colors.Add(new SolidBrush(System.Drawing.Color.FromArgb
				(r.Next(255/(i+1)),r.Next(255),r.Next(255))));
				 System.Drawing.Brush MyRandom=(SolidBrush)colors[i];
				 int j=0;
				 // Whenever a replacement brush is drawn, j goes back to 0, so the new brush is
				 // checked against every earlier one again.
				 while(j<i)
				   {if(MyRandom==(SolidBrush)(colors[j]))
				     {colors[i]	=new SolidBrush(System.Drawing.Color.FromArgb
				                     (r.Next(255),r.Next(255),r.Next(255)));
				       MyRandom=(SolidBrush)colors[i];
				       j=0;
				      }
				    else
				     {j++;}
				   }
				 }
		}
		//***************************************
		public string MakePieString(string strText,Font PrintFont, Graphics Graphics, int legendwidth)
		{
			// A label wider than legendwidth loses one trailing character per pass until the rest
			// fits, and then gets "..." appended. A label cut down to nothing becomes just "...".
			if(MeasureStringWidth(strText,PrintFont,Graphics)>legendwidth)
			{
				while (true)
				{
					strText=strText.Substring(0, strText.Length-1);
					string strTemp=strText+"...";
					if (strTemp.Length==3)
					{
						strText=strTemp;
						break;
					}
					if(!(MeasureStringWidth(strText,PrintFont,Graphics)>legendwidth ))
					{
						strText=strTemp;
						break;
					}
				}
			}

			return strText;
		}
		//***************************************

			public  int MeasureStringWidth (string strText ,Font PrintFont,Graphics Graphics)
		{
		// Convert.ToInt32 rounds the measured width to the nearest whole pixel before it is
		// compared.
		return  Convert.ToInt32(Graphics.MeasureString(strText,PrintFont).Width);
		}


}
}
