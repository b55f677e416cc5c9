/*
 * Converts points between display and logical coordinates using a scroll offset, and reads or
 * writes them as comma-separated "X,Y" text.
 */
using System;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_Point {
		public ExtCore_Point( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		
		/// <summary>
		/// Subtracts the scroll offset: display (100,50) with scroll (20,10) gives logical (80,40),
		/// and LogicalToDisplay below adds it back.
		/// </summary>
		public static Point ConvertLocation_DisplayToLogical( ExtCore_Context context, Point pointScroll, Point pointDisplay ) {
			return new Point( pointDisplay.X-pointScroll.X, pointDisplay.Y-pointScroll.Y ); }
		public static Point ConvertLocation_LogicalToDisplay( ExtCore_Context context, Point pointScroll, Point pointLogical ) {
			return new Point( pointLogical.X+pointScroll.X, pointLogical.Y+pointScroll.Y ); }
		public static Point Parse( ExtCore_Context context, string strValue ) {
			Point point;
			point=new Point();
			char[] delimiterChars={ ',' };
			// The shortest valid text, such as "1,2", is three characters long.
			if( strValue.Length<3 ) {
				ExtCore_Util.Abend_InvalidValue_Parse( context, ExtCore_Debug.GetSourceLoc(), strValue ); }
			string[] strArray=strValue.Split( delimiterChars );
			// Exactly one comma is required, so "1,2,3" splits into three parts and fails this
			// check.
			if( strArray.Length!=2 ) {
				ExtCore_Util.Abend_InvalidValue_Parse( context, ExtCore_Debug.GetSourceLoc(), strValue ); }
			// Int32.Parse allows surrounding whitespace, so " 1, 2" gives (1,2), but it throws
			// FormatException for a part that is not a number.
			point.X=System.Int32.Parse( strArray[0] );
			point.Y=System.Int32.Parse( strArray[1] );
			return point; }
		
		/// <summary>
		/// Writes the same "X,Y" form that Parse reads, so a point survives a round trip.
		/// </summary>
		public static string ToString( Point point ) {
			return String.Format( "{0},{1}", point.X, point.Y ); } } }
