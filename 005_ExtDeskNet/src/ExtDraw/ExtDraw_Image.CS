using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ExtDraw
{
	public class ExtDraw_Image
	{

		private const string msLocFile = "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDraw\\ExtDraw_Image.CS";

		#region "Static Functions"

		//------------------------------------------------------------------------------------------

		public static byte[] BytesFromImage(Image image)
		{
			byte[] byteArrayImage;
			System.IO.MemoryStream msImage = new System.IO.MemoryStream();
			if (image.RawFormat == null)
			{
				throw new ExtCore.ExtCore_Exception(null, msLocFile, "BytesFromImage", 25);
			}
			image.Save(msImage, image.RawFormat);
			msImage.Seek(0, System.IO.SeekOrigin.Begin);
			byteArrayImage = new byte[msImage.Length];
			msImage.Read(byteArrayImage, 0, Convert.ToInt32(msImage.Length));
			return byteArrayImage;

		}

		//------------------------------------------------------------------------------------------
		public static void CloneProperties(Image imageDest, Image imageSource)
		{
			System.Drawing.Imaging.PropertyItem propItem = null;
			try
			{
				for (int intItem = 0; intItem < (imageSource.PropertyItems.Length); intItem++)
				{
					propItem = imageSource.PropertyItems[intItem];
					imageDest.SetPropertyItem(propItem);
				}
			}
			catch (Exception)
			{
			}

		}

		//----------------------------------------------------------------------------
		public static string GetContentTypeByImageFormat(Image image)
		{

			string strContentType = "image/x-unknown";
			if (image.RawFormat.Equals(ImageFormat.Png))
			{
				strContentType = "image/png";
			}
			else if (image.RawFormat.Equals(ImageFormat.Gif))
			{
				strContentType = "image/gif";
			}
			else if (image.RawFormat.Equals(ImageFormat.Emf))
			{
				strContentType = "image/emf";
			}
			else if (image.RawFormat.Equals(ImageFormat.Exif))
			{
				strContentType = "image/exif";
			}
			else if (image.RawFormat.Equals(ImageFormat.Icon))
			{
				strContentType = "image/x-icon";
			}
			else if (image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				strContentType = "image/jpeg";
			}
			else if (image.RawFormat.Equals(ImageFormat.Tiff))
			{
				strContentType = "image/tiff";
			}
			else if (image.RawFormat.Equals(ImageFormat.Wmf))
			{
				strContentType = "image/wmf";
			}
			else if (image.RawFormat.Equals(ImageFormat.Bmp) || image.RawFormat.Equals(ImageFormat.MemoryBmp))
			{
				strContentType = "image/bmp";
			}

			return strContentType;

		}

		//------------------------------------------------------------------------------------------
		public static string GetImageExtension(System.Drawing.Imaging.ImageFormat imageformat)
		{

			string imageExtension = "undefined type";

			if (imageformat == ImageFormat.Bmp)
			{
				imageExtension = ".bmp";
			}
			else if (imageformat == ImageFormat.Emf)
			{
				imageExtension = ".emf";
			}
			else if (imageformat == ImageFormat.Exif)
			{
				imageExtension = ".exif";
			}
			else if (imageformat == ImageFormat.Gif)
			{
				imageExtension = ".gif";
			}
			else if (imageformat == ImageFormat.Icon)
			{
				imageExtension = ".ico";
			}
			else if (imageformat == ImageFormat.Jpeg)
			{
				imageExtension = ".jpg";
			}
			else if (imageformat == ImageFormat.MemoryBmp)
			{
				imageExtension = ".bmp";
			}
			else if (imageformat == ImageFormat.Png)
			{
				imageExtension = ".png";
			}
			else if (imageformat == ImageFormat.Tiff)
			{
				imageExtension = ".tif";
			}
			else if (imageformat == ImageFormat.Wmf)
			{
				imageExtension = ".wmf";
			}

			return imageExtension;

		}

		//------------------------------------------------------------------------------------------
		public static System.Drawing.Imaging.ImageFormat GetImageFormat(Image image)
		{

			System.Drawing.Imaging.ImageFormat format = null;

			if (image.RawFormat.Equals(ImageFormat.Png))
			{
				format = ImageFormat.Png;
			}
			else if (image.RawFormat.Equals(ImageFormat.Gif))
			{
				format = ImageFormat.Gif;
			}
			else if (image.RawFormat.Equals(ImageFormat.Bmp))
			{
				format = ImageFormat.Bmp;
			}
			else if (image.RawFormat.Equals(ImageFormat.Emf))
			{
				format = ImageFormat.Emf;
			}
			else if (image.RawFormat.Equals(ImageFormat.Exif))
			{
				format = ImageFormat.Exif;
			}
			else if (image.RawFormat.Equals(ImageFormat.Icon))
			{
				format = ImageFormat.Icon;
			}
			else if (image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				format = ImageFormat.Jpeg;
			}
			else if (image.RawFormat.Equals(ImageFormat.MemoryBmp))
			{
				format = ImageFormat.MemoryBmp;
			}
			else if (image.RawFormat.Equals(ImageFormat.Tiff))
			{
				format = ImageFormat.Tiff;
			}
			else if (image.RawFormat.Equals(ImageFormat.Wmf))
			{
				format = ImageFormat.Wmf;
			}

			return format;

		}


		//------------------------------------------------------------------------------------------
		public static int GetOrientation(System.Drawing.Image image)
		{

			System.Drawing.Imaging.PropertyItem propRotation = null;

			int intRetVal;

			try
			{
				int intIndex = 0;
				for (; intIndex < image.PropertyItems.Length; intIndex++)
				{
					propRotation = image.PropertyItems[intIndex];
					if (propRotation.Id == 0x112)
					{
						break;
					}
				}

				if (intIndex == image.PropertyItems.Length)
				{
					// NOT ABLE TO DETERMINE
					return 0;
				}

				intRetVal = BitConverter.ToInt16(propRotation.Value, 0);

			}
			catch (Exception)
			{
				intRetVal = 0;
			}

			// 1 = HITEM NORMAL VIEW
			// 3 = HITEM UPSIDE DOWN
			// 6 = HITEM ROTATED 90 DEGREES
			// 8 = HITEM ROTATED 270 DEGREES

			return intRetVal;

		}

		//------------------------------------------------------------------------------------------
		public static System.Drawing.Imaging.PropertyItem GetPropertyItem(System.Drawing.Image image, Int32 intId)
		{

			System.Drawing.Imaging.PropertyItem propItem = null;

			try
			{
				for (int intItem = 0; intItem < (image.PropertyItems.Length); intItem++)
				{
					propItem = image.PropertyItems[intItem];
					if (propItem.Id == intId)
					{
						return propItem;
					}
				}

				return null;

			}
			catch (Exception)
			{
				return null;
			}

		}

		//------------------------------------------------------------------------------------------
		public static long GetSizeFromImage(System.Drawing.Image image)
		{
			if (image == null)
			{
				return 0;
			}

			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			return ms.Length / 1024;

		}

		//----------------------------------------------------------------------------
		public static System.Drawing.Bitmap GetThumbnailFromSize(System.Drawing.Image image, int intWidth, int intHeight)
		{

			Image.GetThumbnailImageAbort myCallback = new System.Drawing.Image.GetThumbnailImageAbort(GetThumbnailFromSize_CallBack);

			return (System.Drawing.Bitmap)image.GetThumbnailImage(intWidth, intHeight, myCallback, IntPtr.Zero);

		}

		//------------------------------------------------------------------------------------------
		public static bool GetThumbnailFromSize_CallBack()
		{
			return false;
		}

		//------------------------------------------------------------------------------------------
		public static void GetTimeStamp(ExtCore.ExtCore_Context context, Image image, ExtCore.ExtCore_ImageMeta imagemeta)
		{

			System.Drawing.Imaging.PropertyItem propItem = null;

			try
			{

				propItem = GetPropertyItem(image, 0x9003);

				//  PROPERTYTAGEXIFDTORIG 0x9003  36867
				//  THE DATE AND TIME WHEN THE ORIGINAL IMAGE DATA WAS GENERATED.
				//  FOR A DIGITAL STILL CAMERA THIS IS THE DATE AND TIME THE PICTURE WAS TAKEN OR RECORDED.

				if (propItem == null)
				{
					imagemeta.DateTakenPresent = false;
					imagemeta.DateTaken = DateTime.MinValue;
					imagemeta.TimeZoneOffsetPresent = false;
					imagemeta.TimeZoneOffsetInMinutes = 0;
					return;
				}

				string strDate = System.Text.Encoding.UTF8.GetString(propItem.Value);

				string strDatePart = strDate.Substring(0, 10).Replace(":", "/");

				string strTimePart = strDate.Substring(11);

				strTimePart = strTimePart.Trim();

				strDate = strDatePart + " " + strTimePart;

				imagemeta.DateTaken = DateTime.Parse(strDate);
				imagemeta.DateTakenPresent = true;

				//--------------------------------------------------------

				//  PROPERTYTAG_TIME_ZONE_OFFSET 0x882A  34858

				propItem = GetPropertyItem(image, 0x882A);

				if (propItem == null)
				{
					imagemeta.TimeZoneOffsetPresent = false;
					imagemeta.TimeZoneOffsetInMinutes = 0;
					return;
				}

				imagemeta.TimeZoneOffsetInMinutes = BitConverter.ToInt16(propItem.Value, 0);

				// CONVERT TO SECONDS
				imagemeta.TimeZoneOffsetInMinutes = imagemeta.TimeZoneOffsetInMinutes * 60;

			}
			catch (Exception ex)
			{
				ExtCore.ExtCore_Util.NotifyEmail_Jim(context, ExtCore.ExtCore_Debug.GetSourceLoc("GetTimeStamp", msLocFile, 246), ExtCore.ExceptionExtensions.GetMessage(ex));
				imagemeta.DateTakenPresent = false;
				imagemeta.DateTaken = DateTime.MinValue;
				imagemeta.TimeZoneOffsetInMinutes = 0;
			}

		}

		//------------------------------------------------------------------------------------------
		public static bool IfChanged(Image image1, Image image2)
		{
			if (image1 != image2) return true;
			return false;
		}

		//-------------------------------------------
		public static bool IfChanged(object obj1, object obj2)
		{
			Image image1 = (Image)obj1;
			Image image2 = (Image)obj2;

			return IfChanged(image1, image2);
		}

		//------------------------------------------------------------------------------------------
		public System.Drawing.Image ImageFromBase64(string strImage)
		{
			byte[] bytearrayImage = System.Convert.FromBase64String(strImage);
			MemoryStream objMemStream = new MemoryStream(bytearrayImage);
			return Image.FromStream(objMemStream);
		}

		//------------------------------------------------------------------------------------------
		public static Image ImageFromBytes(byte[] bytearrayImage)
		{
			if (bytearrayImage == null || bytearrayImage.Length == 0)
			{
				return null;
			}
			try
			{
				return Image.FromStream(new MemoryStream(bytearrayImage));
			}
			catch (Exception)
			{
				return null;
			}

		}

		//------------------------------------------------------------------------------------------
		public static Image ResizeByFixedSize(Image OriginalImage, int intWidth, int intHeight, bool UseBorders, Color bgColor)
		{

			return ResizeByFixedSize(OriginalImage, intWidth, intHeight, UseBorders, false, bgColor);

		}

		//------------------------------------------------------------------------------------------
		public static Image ResizeByFixedSize(Image OriginalImage, int intWidth, int intHeight, bool UseBorders, bool IgnoreStretch, Color bgColor)
		{

			if (OriginalImage == null)
			{
				return null;
			}

			if (IgnoreStretch)
			{
				bool blnWidthOk = false;
				bool blnHeightOk = false;

				if (OriginalImage.Width < intWidth)
				{
					blnWidthOk = true;
				}

				if (OriginalImage.Height < intHeight)
				{
					blnHeightOk = true;
				}

				if (blnWidthOk & blnHeightOk)
				{
					return OriginalImage;
				}

			}

			Graphics objGraphics;
			System.Drawing.Imaging.ImageFormat imageFormat;
			int intOriginalWidth;
			int intOriginalHeight;
			int intStartX = 0;
			int intStartY = 0;
			int intWidthImage = 0;
			int intHeightImage = 0;
			float fltNewWidth = 0;
			float fltHorizontalRatio = 0;
			float fltVerticalRatio = 0;

			if (intWidth <= 0 | intHeight <= 0)
			{
				return OriginalImage;
			}

			if (intWidth == 1)
			{
				intWidth = 2;
			}

			if (intHeight == 1)
			{
				intHeight = 2;
			}

			intOriginalWidth = OriginalImage.Width;
			intOriginalHeight = OriginalImage.Height;

			fltHorizontalRatio = 0;
			fltVerticalRatio = 0;

			fltHorizontalRatio = (float)intWidth / (float)intOriginalWidth;
			fltVerticalRatio = (float)intHeight / (float)intOriginalHeight;

			if (UseBorders)
			{

				if (fltVerticalRatio < fltHorizontalRatio)
				{
					fltNewWidth = fltVerticalRatio;
					intStartX = Convert.ToInt32((intWidth - intOriginalWidth * fltNewWidth) / 2);
				}
				else
				{
					fltNewWidth = fltHorizontalRatio;
					intStartY = Convert.ToInt32((intHeight - intOriginalHeight * fltNewWidth) / 2);
				}

				intWidthImage = (int)(intOriginalWidth * fltNewWidth);
				intHeightImage = (int)(intOriginalHeight * fltNewWidth);

				System.Drawing.Imaging.PixelFormat Bitmap_PixelFormat = OriginalImage.PixelFormat;
				string strPixelFormat = Bitmap_PixelFormat.ToString();
				if (strPixelFormat.IndexOf("Indexed") != -1)
				{
					Bitmap_PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
				}
				if (strPixelFormat.IndexOf("indexed") != -1)
				{
					Bitmap_PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
				}

				Bitmap objBitmap = new Bitmap(intWidth, intHeight, Bitmap_PixelFormat);
				objGraphics = Graphics.FromImage(objBitmap);
				objGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				objGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				objGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				imageFormat = GetImageFormat(OriginalImage);

				if (imageFormat != ImageFormat.Gif & imageFormat != ImageFormat.Png)
				{
					if (imageFormat == ImageFormat.Jpeg)
					{
						objGraphics.Clear(Color.White);
					}
					else if (imageFormat == ImageFormat.Bmp)
					{
					}
					else if (imageFormat == null)
					{
						objGraphics.Clear(Color.White);
					}
					else
					{
						objGraphics.Clear(Color.White);
					}
				}

				objGraphics.DrawImage(OriginalImage, new Rectangle(intStartX, intStartY, intWidthImage, intHeightImage), new Rectangle(0, 0, intOriginalWidth, intOriginalHeight), GraphicsUnit.Pixel);
				objGraphics.Dispose();

				return objBitmap;

			}
			else
			{

				if (fltVerticalRatio < fltHorizontalRatio)
				{
					fltNewWidth = fltVerticalRatio;
					intStartX = Convert.ToInt32((intWidth - intOriginalWidth * fltNewWidth) / 2);
				}
				else
				{
					fltNewWidth = fltHorizontalRatio;
					intStartY = Convert.ToInt32((intHeight - intOriginalHeight * fltNewWidth) / 2);
				}

				intWidthImage = (int)(intOriginalWidth * fltNewWidth);
				intHeightImage = (int)(intOriginalHeight * fltNewWidth);

				System.Drawing.Imaging.PixelFormat Bitmap_PixelFormat = OriginalImage.PixelFormat;
				string strPixelFormat = Bitmap_PixelFormat.ToString();
				if (strPixelFormat.IndexOf("Indexed") != -1)
				{
					Bitmap_PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
				}
				if (strPixelFormat.IndexOf("indexed") != -1)
				{
					Bitmap_PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
				}

				Bitmap objBitmap = new Bitmap(intWidth, intHeight, Bitmap_PixelFormat);
				objGraphics = Graphics.FromImage(objBitmap);
				objGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				objGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				objGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				imageFormat = GetImageFormat(OriginalImage);

				if (imageFormat != ImageFormat.Gif & imageFormat != ImageFormat.Png)
				{
					if (imageFormat == null)
					{
						objGraphics.Clear(Color.White);
					}
					else
					{
						objGraphics.Clear(Color.White);
					}
				}

				objGraphics.DrawImage(OriginalImage, new Rectangle(0, 0, intWidthImage, intHeightImage), new Rectangle(0, 0, intOriginalWidth, intOriginalHeight), GraphicsUnit.Pixel);
				objGraphics.Dispose();

				imageFormat = GetImageFormat(objBitmap);

				return objBitmap;

			}
		}

		//------------------------------------------------------------------------------------------
		public static byte[] ResizeImage(ExtCore.ExtCore_Context context, System.Drawing.Image image, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch)
		{
			return ResizeImage(context, BytesFromImage(image), intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch);
		}

		//------------------------------------------------------------------------------------------
		public static byte[] ResizeImage(ExtCore.ExtCore_Context context, byte[] bytearrayImage, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch)
		{
			int intOriginalWidth;
			int intOriginalHeight;
			int intOrientation;
			ExtCore.ExtCore_ImageMeta imagemeta = new ExtCore.ExtCore_ImageMeta(context);
			return ResizeImage(context, bytearrayImage, intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch, out intOriginalWidth, out intOriginalHeight, out intOrientation, imagemeta);
		}

		//------------------------------------------------------------------------------------------
		public static byte[] ResizeImage(ExtCore.ExtCore_Context context, byte[] bytearrayImage, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch, out int intOriginalWidth, out int intOriginalHeight, out int intOrientation, ExtCore.ExtCore_ImageMeta imagemeta)
		{
			return ResizeImage(context, bytearrayImage, false, intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch, out intOriginalWidth, out intOriginalHeight, out intOrientation, imagemeta);
		}

		//------------------------------------------------------------------------------------------
		public static byte[] ResizeImage(ExtCore.ExtCore_Context context, byte[] bytearrayImage, bool flgRotateIfNeeded, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch, out int intOriginalWidth, out int intOriginalHeight, out int intOrientation, ExtCore.ExtCore_ImageMeta imagemeta)
		{
			
			byte[] resizedImageBytes;
			bool ignoreWidth;
			bool ignoreHeight;
			ImageFormat imageFormat;
			int intOriginalWidthImage;
			int intOriginalHeightImage;
			int intStartX;
			int intStartY;
			int intWidthImage = 0;
			int intHeightImage = 0;
			float fltNewWidth = 0;
			float fltHorizontalRatio = 0;
			float fltVerticalRatio = 0;
			ignoreWidth = false;
			ignoreHeight = false;
			System.Drawing.Imaging.PixelFormat pixelFormat;

			Image image = Image.FromStream(new MemoryStream(bytearrayImage));

			try
			{

				intOriginalWidth = image.Width;
				intOriginalHeight = image.Height;

				intOrientation = GetOrientation(image);

				if (imagemeta != null)
				{
					GetTimeStamp(context, image, imagemeta);
				}

				if (flgRotateIfNeeded)
				{
					SwapWidthHeightIfNeeded(image, ref intWidth, ref intHeight);
				}

				imageFormat = GetImageFormat(image);

				if (intWidth <= 0 | intHeight <= 0)
				{
					return bytearrayImage;
				}

				if (IgnoreStretch)
				{

					if (image.Width < intWidth)
					{
						ignoreWidth = true;
					}

					if (image.Height < intHeight)
					{
						ignoreHeight = true;
					}

					if (ignoreWidth & ignoreHeight)
					{
						return bytearrayImage;
					}

				}

				if (intWidth == 1)
				{
					intWidth = 2;
				}

				if (intHeight == 1)
				{
					intHeight = 2;
				}

				intOriginalWidthImage = image.Width;
				intOriginalHeightImage = image.Height;

				intStartX = 0;
				intStartY = 0;
				intWidthImage = 0;
				intHeightImage = 0;
				fltNewWidth = 0;
				fltHorizontalRatio = 0;
				fltVerticalRatio = 0;

				fltHorizontalRatio = (float)intWidth / (float)intOriginalWidthImage;
				fltVerticalRatio = (float)intHeight / (float)intOriginalHeightImage;

				pixelFormat = image.PixelFormat;

				switch (pixelFormat)
				{
					case System.Drawing.Imaging.PixelFormat.Indexed:
					case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
					case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
					case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
						pixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
						break;

					case System.Drawing.Imaging.PixelFormat.Undefined:
					case System.Drawing.Imaging.PixelFormat.Max:
					case System.Drawing.Imaging.PixelFormat.Gdi:
					case System.Drawing.Imaging.PixelFormat.Format16bppRgb555:
					case System.Drawing.Imaging.PixelFormat.Format16bppRgb565:
					case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
					case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
					case System.Drawing.Imaging.PixelFormat.Alpha:
					case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
					case System.Drawing.Imaging.PixelFormat.PAlpha:
					case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
					case System.Drawing.Imaging.PixelFormat.Extended:
					case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
					case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
					case System.Drawing.Imaging.PixelFormat.Canonical:
					case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
					case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
						break;

					default:
						//OTHERS UNTOUCHED
						return bytearrayImage;
				}

				if (fltVerticalRatio < fltHorizontalRatio)
				{
					fltNewWidth = fltVerticalRatio;
					intStartX = Convert.ToInt32((intWidth - intOriginalWidthImage * fltNewWidth) / 2);
				}
				else
				{
					fltNewWidth = fltHorizontalRatio;
					intStartY = Convert.ToInt32((intHeight - intOriginalHeightImage * fltNewWidth) / 2);
				}

				intWidthImage = (int)(intOriginalWidthImage * fltNewWidth);
				intHeightImage = (int)(intOriginalHeightImage * fltNewWidth);

				using (var bitmap = new System.Drawing.Bitmap(intWidth, intHeight, pixelFormat))
				{
					CloneProperties(bitmap, image);

					using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
					{
						graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

						if (imageFormat != System.Drawing.Imaging.ImageFormat.Gif | imageFormat != System.Drawing.Imaging.ImageFormat.Png)
						{
							graphics.Clear(System.Drawing.Color.White);
						}

						if (flgPreserveAspectRatio)
						{
							graphics.DrawImage(image, new Rectangle(intStartX, intStartY, intWidthImage, intHeightImage), new Rectangle(0, 0, intOriginalWidthImage, intOriginalHeightImage), GraphicsUnit.Pixel);
						}
						else
						{
							graphics.DrawImage(image, new Rectangle(0, 0, intWidth, intHeight), new Rectangle(0, 0, intOriginalWidthImage, intOriginalHeightImage), GraphicsUnit.Pixel);
						}

						using (var stream = new System.IO.MemoryStream())
						{
							bitmap.Save(stream, imageFormat);

							if (flgRotateIfNeeded)
							{
								RotateIfNeeded(bitmap, intOrientation);
							}

							resizedImageBytes = stream.ToArray();
						}
					}

				}

			}
			finally
			{
				if (image != null)
				{
					((IDisposable)image).Dispose();
				}
			}

			return resizedImageBytes;

		}

		//------------------------------------------------------------------------------------------
		public static void RotateIfNeeded(Image image)
		{

			int intOrientation = GetOrientation(image);

			RotateIfNeeded(image, intOrientation);

		}

		//------------------------------------------------------------------------------------------
		public static void RotateIfNeeded(Image image, int intOrientation)
		{

			switch (intOrientation)
			{
				case 3:
					// 180 DEGREE
					image.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case 6:
					// 90 DEGREE
					image.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				case 8:
					// 270 DEGREE
					image.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				default:
					break;
			}

		}

		//------------------------------------------------------------------------------------------
		public static void RotateIfNeeded(System.Drawing.Image image, out int intImageWidth, out int intImageHeight)
		{

			int intOrientation = GetOrientation(image);

			switch (intOrientation)
			{

				case 3:
					// 180 DEGREE
					image.RotateFlip(RotateFlipType.Rotate180FlipNone);
					intImageWidth = image.Width;
					intImageHeight = image.Height;
					break;

				case 6:
					// 90 DEGREE
					image.RotateFlip(RotateFlipType.Rotate90FlipNone);
					intImageWidth = image.Width;
					intImageHeight = image.Height;
					break;

				case 8:
					// 270 DEGREE
					image.RotateFlip(RotateFlipType.Rotate270FlipNone);
					intImageWidth = image.Width;
					intImageHeight = image.Height;
					break;

				default:
					intImageWidth = image.Width;
					intImageHeight = image.Height;
					break;

			}
		}

		//------------------------------------------------------------------------------------------
		public static void SwapWidthHeightIfNeeded(System.Drawing.Image image, ref int intWidth, ref int intHeight)
		{

			int intOrientation = GetOrientation(image);

			SwapWidthHeightIfNeeded(intOrientation, ref intWidth, ref intHeight);

		}

		//------------------------------------------------------------------------------------------
		public static void SwapWidthHeightIfNeeded(int intOrientation, ref int intWidth, ref int intHeight)
		{

			if (intOrientation == 6 | intOrientation == 8)
			{
				// 90 OR 270 DEGREE
				int intOriginalWidth = intWidth;
				intWidth = intHeight;
				intHeight = intOriginalWidth;
			}

		}

		#endregion

	}

}
