/*
 * Static System.Drawing helpers for turning images into bytes and back, reading format,
 * orientation and timestamp properties, making thumbnails and resizing. The ResizeImage overloads
 * all funnel into the last one, which decodes bytes, fills the caller's out values and
 * ExtCore_ImageMeta, then redraws the picture onto a new bitmap and re-encodes it in the source
 * format. ResizeByFixedSize does the same fit-and-draw work on an Image and returns a Bitmap
 * instead of bytes. GetImageFormat maps an image's RawFormat to the library's static ImageFormat
 * objects, which lets resize code compare formats with ==. Orientation values 3, 6 and 8 drive
 * both the rotation helpers and the width/height swap.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using System.IO;

using ExtCore;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ExtDeskNet
{
    public class ExtDesk_Image
    {
        /// <summary>
        /// Encodes the image in its own RawFormat into a memory stream and copies the whole stream
        /// into a new array, so the bytes are re-encoded output rather than the original file.
        /// </summary>
        public static byte[] BytesFromImage(Image image)
        {
            byte[] bytearrayImage;
            MemoryStream mem_stream;

            mem_stream=new MemoryStream();
	        
            // A null RawFormat is reported as an ExtCore_Exception with no message instead of
            // reaching Save.
            if (image.RawFormat == null) {
                throw new ExtCore.ExtCore_Exception((string)null);
            }
	        image.Save(mem_stream,image.RawFormat);
	        // Save leaves the position at the end, so it is rewound before the array of stream
	        // length is read.
	        mem_stream.Seek(0,SeekOrigin.Begin);
        	
	        bytearrayImage=new byte[mem_stream.Length];
	        mem_stream.Read(bytearrayImage,0,(int)mem_stream.Length);
        	
	        return bytearrayImage;
        	
        }
        /// <summary>
        /// Copies every property item of imageSource onto imageDest in index order; the loop sits
        /// inside the try, so the first item the destination rejects stops the copy and later items
        /// are skipped silently.
        /// </summary>
        public static void CloneProperties(Image imageDest, Image imageSource)
        {
	        PropertyItem propertyitemSource=null;

	        try {
            
	            for (int intCount = 0; intCount < imageSource.PropertyItems.Length; intCount++) {
		            propertyitemSource = imageSource.PropertyItems[intCount];
		            imageDest.SetPropertyItem(propertyitemSource);
	            }
                
	        } catch (Exception) {
		        //ignore, property not supported
	        }


        }
        /// <summary>
        /// Returns a MIME type string by comparing RawFormat with Equals against each known format;
        /// Bmp and MemoryBmp both give "image/bmp".
        /// </summary>
        public static string GetContentTypeByImageFormat(Image image)
        {
            string strContentType=null;

            // Default returned when no branch below matches.
            strContentType="image/x-unknown";

            if (image.RawFormat.Equals(ImageFormat.Png) == true) {
                strContentType="image/png";
            		
            } else if (image.RawFormat.Equals(ImageFormat.Gif) == true) {

                strContentType="image/gif";

            } else if (image.RawFormat.Equals(ImageFormat.Emf) == true) {

                strContentType="image/emf";

            } else if (image.RawFormat.Equals(ImageFormat.Exif) == true) {

                strContentType="image/exif";

            } else if (image.RawFormat.Equals(ImageFormat.Icon) == true) {

                strContentType="image/x-icon";

            } else if (image.RawFormat.Equals(ImageFormat.Jpeg) == true) {

                strContentType="image/jpeg";

            } else if (image.RawFormat.Equals(ImageFormat.Tiff) == true) {

                strContentType="image/tiff";

            } else if (image.RawFormat.Equals(ImageFormat.Wmf) == true) {

                strContentType="image/wmf";

            } else if ((image.RawFormat.Equals(ImageFormat.Bmp) == true) || (image.RawFormat.Equals(ImageFormat.MemoryBmp) == true)) {

                strContentType="image/bmp";

            }
            return strContentType;
        }
        /// <summary>
        /// Maps a format to a file extension using ==, which for ImageFormat compares references,
        /// so it matches the static ImageFormat objects such as those returned by GetImageFormat;
        /// anything else yields "undefined type".
        /// </summary>
        public static string GetImageExtension(ImageFormat imageformat)
        {
            string strExtension = null;

            strExtension="undefined type";

	        if (imageformat==ImageFormat.Bmp) {
		        strExtension=".bmp";
	        } else if (imageformat == ImageFormat.Emf) {
		        strExtension=".emf";
	        } else if (imageformat == ImageFormat.Exif) {
		        strExtension=".exif";
	        } else if (imageformat == ImageFormat.Gif) {
		        strExtension=".gif";
	        } else if (imageformat == ImageFormat.Icon) {
		        strExtension=".ico";
	        } else if (imageformat == ImageFormat.Jpeg) {
		        strExtension=".jpg";
	        } else if (imageformat == ImageFormat.MemoryBmp) {
		        // MemoryBmp shares the ".bmp" extension with Bmp.
		        strExtension=".bmp";
	        } else if (imageformat == ImageFormat.Png) {
		        strExtension=".png";
	        } else if (imageformat == ImageFormat.Tiff) {
		        strExtension=".tif";
	        } else if (imageformat == ImageFormat.Wmf) {
		        strExtension=".wmf";
	        }
	        return strExtension;
        }
        /// <summary>
        /// Turns RawFormat, a value compared with Equals, into the matching static ImageFormat
        /// object so later == tests work; Bmp is tested before MemoryBmp.
        /// </summary>
        public static ImageFormat GetImageFormat(Image image)
        {
            // Stays null when RawFormat matches none of the listed formats, and callers must
            // handle that.
            ImageFormat imageformat = null;
            if (image.RawFormat.Equals(ImageFormat.Png) == true) {
                imageformat=ImageFormat.Png;        	        		
            } else if (image.RawFormat.Equals(ImageFormat.Gif) == true) {
                imageformat=ImageFormat.Gif;
            } else if (image.RawFormat.Equals(ImageFormat.Bmp) == true) {
                imageformat=ImageFormat.Bmp;
            } else if (image.RawFormat.Equals(ImageFormat.Emf) == true) {
                imageformat=ImageFormat.Emf;
            } else if (image.RawFormat.Equals(ImageFormat.Exif) == true) {
                imageformat=ImageFormat.Exif;
            } else if (image.RawFormat.Equals(ImageFormat.Icon) == true) {
                imageformat=ImageFormat.Icon;
            } else if (image.RawFormat.Equals(ImageFormat.Jpeg) == true) {
                imageformat=ImageFormat.Jpeg;
            } else if (image.RawFormat.Equals(ImageFormat.MemoryBmp) == true) {
                imageformat=ImageFormat.MemoryBmp;
            } else if (image.RawFormat.Equals(ImageFormat.Tiff) == true) {
                imageformat=ImageFormat.Tiff;
            } else if (image.RawFormat.Equals(ImageFormat.Wmf) == true) {
                imageformat=ImageFormat.Wmf;
            }
	        return imageformat;
        }
        /// <summary>
        /// Scans the property items for id 274 and returns its first two bytes as a 16-bit value;
        /// it returns 0 when the id is absent or any step throws.
        /// </summary>
        public static int GetOrientation(Image image)
        {
	        PropertyItem propertyitem = null;
            int intValue = 0;
            try {
                int index;

                for (index = 0; index < image.PropertyItems.Length; index++) {
                    propertyitem = image.PropertyItems[index];
                    if (propertyitem.Id == 274) {
                        break;
                    }
                }

                // The loop ran to the end without a break, meaning no item had id 274.
                if (index == image.PropertyItems.Length) {
                    return 0;
                }


                // BitConverter reads in the machine's byte order.
                intValue=BitConverter.ToInt16(propertyitem.Value, 0);
            } catch (Exception) {
                intValue = 0;
            }
            return intValue;
        }
        /// <summary>
        /// Linear search by property id; gives null both when no item matches and when reading the
        /// items throws.
        /// </summary>
        public static PropertyItem GetPropertyItem(Image image, int intId)
        {
	        PropertyItem propertyitem = null;

            try {
                for (int intCount = 0; intCount < image.PropertyItems.Length; intCount++) {
                    propertyitem = image.PropertyItems[intCount];
                    if (propertyitem.Id == intId) {
                        return propertyitem;
                    }
                }
	            return null;
            } catch (Exception) {
                return null;
            }
        }
        /// <summary>
        /// Measures the image by re-encoding it as JPEG and returns whole kilobytes, so it is not
        /// the size of the stored file; a null image gives 0.
        /// </summary>
        public static long GetSizeFromImage(Image image)
        {
            MemoryStream mem_stream;
	        long lngFileSize;

	        if (image == null) {
	            return 0;
	        }
            mem_stream=new MemoryStream();
	        image.Save(mem_stream,ImageFormat.Jpeg);
	        // Integer division truncates, for example 150000 bytes gives 146.
	        lngFileSize=(mem_stream.Length/1024);
	        return lngFileSize;
        }
        /// <summary>
        /// Asks GDI+ for a thumbnail of exactly the given width and height, with no aspect
        /// correction, and casts the result to Bitmap.
        /// </summary>
        public static Bitmap GetThumbnailFromSize(Image image, int intWidth, int intHeight)
        {
	        // defining the callback
            Image.GetThumbnailImageAbort dummyCallBack = new Image.GetThumbnailImageAbort(GetThumbnailFromSize_CallBack);
            return (Bitmap)image.GetThumbnailImage(intWidth, intHeight, dummyCallBack, IntPtr.Zero);
    	}
        /// <summary>
        /// Abort callback for GetThumbnailImage; returning false means the thumbnail is never
        /// aborted.
        /// </summary>
        public static Boolean GetThumbnailFromSize_CallBack()
        {
            return false;
        }
        /// <summary>
        /// Fills imagemeta from property 36867 (a date string) and property 34858 (a 16-bit
        /// offset); if the date is missing, all four fields are reset and the method returns.
        /// </summary>
        public static void GetTimeStamp(ExtCore_Context context, Image image, ExtCore_ImageMeta imagemeta)
        {
	        PropertyItem propertyitem = null;
	        try {
		        propertyitem = GetPropertyItem(image, 36867);
		        if (propertyitem == null) {
			        imagemeta.DateTakenPresent = false;
			        imagemeta.DateTaken = DateTime.MinValue;
			        imagemeta.TimeZoneOffsetPresent = false;
			        imagemeta.TimeZoneOffsetInMinutes = 0;
			        return;
		        }

		        string strDateTaken;

                // The value bytes are read as UTF-8 text in the form "YYYY:MM:DD hh:mm:ss" that
                // the substrings below expect.
                strDateTaken = System.Text.Encoding.UTF8.GetString(propertyitem.Value);
                string strYear;
		        string strTime;
		        // The first ten characters become "YYYY/MM/DD" and everything after the separator
		        // at index 11 is the time, so the result "YYYY/MM/DD hh:mm:ss" can be handed to
		        // DateTime.Parse, which uses the current culture.
		        strYear=strDateTaken.Substring(0,10).Replace(":","/");
		        strTime=strDateTaken.Substring(11);
		        strTime=strTime.Trim();
		        strDateTaken=strYear + " " + strTime;
		        imagemeta.DateTaken=DateTime.Parse(strDateTaken);
		        imagemeta.DateTakenPresent=true;
        	
        		

                // A date without this property keeps DateTakenPresent true and only zeroes the
                // offset.
                propertyitem = GetPropertyItem(image, 34858);
                if (propertyitem == null) {
			        imagemeta.TimeZoneOffsetPresent=false;
			        imagemeta.TimeZoneOffsetInMinutes=0;
			        return;
                }
		        imagemeta.TimeZoneOffsetInMinutes=BitConverter.ToInt16(propertyitem.Value, 0);
		        // The stored value is multiplied by 60, so 2 becomes 120 minutes.
		        imagemeta.TimeZoneOffsetInMinutes*=60;
	        } catch (Exception ex) {
                // Any failure while reading or parsing is reported through ExtCore_Util with the
                // source location, and the date is cleared.
                ExtCore_Util.NotifyEmail_Jim(context, ExtCore_Debug.GetSourceLoc(), ExceptionExtensions.GetMessage(ex));
		        imagemeta.DateTakenPresent=false;
		        imagemeta.DateTaken=DateTime.MinValue;
		        imagemeta.TimeZoneOffsetInMinutes=0;
	        }
        }
        /// <summary>
        /// Compares references only, so two distinct Image objects with identical pixels count as
        /// changed.
        /// </summary>
        public static bool IfChanged(Image image1, Image image2)
        {
	        if (image1 != image2) {
		        return true;
	        }
	        return false;
        }
        /// <summary>
        /// Casts both arguments to Image; a non-null object of another type throws
        /// InvalidCastException.
        /// </summary>
        public static bool IfChanged(object obj1, object obj2)
        {
            Image image1 = (Image)obj1;
            Image image2 = (Image)obj2;
            return IfChanged(image1, image2);
        }
        /// <summary>
        /// Instance method; Convert.FromBase64String throws FormatException on text that is not
        /// valid Base64.
        /// </summary>
        public Image ImageFromBase64(string strImage)
        {
            byte[] imgBytes = Convert.FromBase64String(strImage);
            // The MemoryStream is left open because an Image from Image.FromStream needs its
            // stream for its whole lifetime.
            return Image.FromStream(new MemoryStream(imgBytes));
        }
        /// <summary>
        /// Returns null for a null or empty array and for bytes GDI+ cannot decode instead of
        /// throwing.
        /// </summary>
        public static Image ImageFromBytes(byte[] bytearrayImage)
        {
            if (bytearrayImage == null || bytearrayImage.Length == 0) {
                return null;
            }
            try {
                return Image.FromStream(new MemoryStream(bytearrayImage));
            } catch (Exception) {
                return null;
            }
        }
        /// <summary>
        /// Shortcut without borders or stretch check; the colour passed here reaches the full
        /// overload.
        /// </summary>
        public static Image ResizeByFixedSize(ExtCore_Context context, Image OriginalImage, int intWidth, int intHeight)
        {
            return ResizeByFixedSize(context, OriginalImage, intWidth, intHeight, false, false, Color.White);
        }
        public static Image ResizeByFixedSize(ExtCore_Context context, Image OriginalImage, int intWidth, int intHeight, bool UseBorders, Color bgColor)
        {
            return ResizeByFixedSize(context, OriginalImage, intWidth, intHeight, UseBorders, false, bgColor);
        }
        /// <summary>
        /// Scales the image to fit inside intWidth by intHeight while keeping its aspect ratio and
        /// draws it onto a new bitmap of exactly that size; with UseBorders the picture is centred,
        /// otherwise it sits at the top-left. Example: 800x600 into 200x200 gives scale 0.25, a
        /// 200x150 picture and a 25-pixel offset on top and bottom.
        /// </summary>
        public static Image ResizeByFixedSize(ExtCore_Context context, Image OriginalImage, int intWidth, int intHeight, bool UseBorders, bool IgnoreStretch, Color bgColor)
        {
            bool flgWidthIgnore;
            bool flgHeightIgnore;

            ImageFormat imageformat;

            int intWidthOriginal;
            int intHeightOriginal;
            int intWidthOriginalAdjustment = 0;
            int intHeightOriginalAdjustment = 0;
            int intWidthResult;
            int intHeightResult;
            float fltScale = 0.0f;
            float fltScaleWidth = 0.0f;
            float fltScaleHeight = 0.0f;

            if (OriginalImage == null) {
                return null;
            }

            // When the image is narrower and shorter than the target, it is returned unchanged
            // instead of being enlarged; if only one side is smaller, resizing goes on.
            if (IgnoreStretch) {
                flgWidthIgnore = false;
                flgHeightIgnore = false;
                if (OriginalImage.Width<intWidth) {
                    flgWidthIgnore=true;
                }
                if (OriginalImage.Height<intHeight) {
                    flgHeightIgnore=true;
                }
                if (flgWidthIgnore && flgHeightIgnore) {
                    return OriginalImage;
                }
            }

            // A zero or negative target size returns the same image object rather than a new
            // bitmap.
            if (intWidth<=0 || intHeight<=0) {
                return OriginalImage;
            }

            // A target side of 1 is raised to 2 before scaling.
            if (intWidth==1) {
                intWidth=2;
            }
            if (intHeight==1) {
                intHeight=2;
            }

            intWidthOriginal=OriginalImage.Width;
            intHeightOriginal=OriginalImage.Height;

            fltScaleWidth = (float)intWidth / (float)intWidthOriginal;
            fltScaleHeight = (float)intHeight / (float)intHeightOriginal;

            // The smaller ratio is used so both sides fit, and the centring offset is computed
            // along the axis that has spare room. Example: 600x800 into 200x200 gives scaleW 0.333
            // and scaleH 0.25, so the scale is 0.25, the picture is 150x200, and the width offset
            // is 25.
            if (fltScaleHeight < fltScaleWidth) {
                fltScale = fltScaleHeight;
                intWidthOriginalAdjustment = Convert.ToInt32((intWidth - (intWidthOriginal * fltScale)) / 2);
            } else {
                fltScale = fltScaleWidth;
                intHeightOriginalAdjustment = Convert.ToInt32((intHeight - (intHeightOriginal * fltScale)) / 2);
            }

            intWidthResult = (int)(intWidthOriginal * fltScale);
            intHeightResult = (int)(intHeightOriginal * fltScale);

            PixelFormat pixelformat = OriginalImage.PixelFormat;
            string tempname = pixelformat.ToString();
            // Graphics.FromImage cannot draw on indexed pixel formats, so such images are drawn
            // onto a 24-bit RGB bitmap instead.
            if (tempname.IndexOf("Indexed")!=-1 || tempname.IndexOf("indexed")!=-1) {
                pixelformat = PixelFormat.Format24bppRgb;
            }

            Bitmap bmpResult = new Bitmap(intWidth, intHeight, pixelformat);
            using (Graphics grphResult = Graphics.FromImage(bmpResult)) {
                grphResult.SmoothingMode = SmoothingMode.AntiAlias;
                grphResult.InterpolationMode = InterpolationMode.HighQualityBicubic;
                grphResult.PixelOffsetMode = PixelOffsetMode.HighQuality;

                imageformat = GetImageFormat(OriginalImage);

                if (UseBorders) {
                    // GIF and PNG are not cleared, and BMP is also not cleared in the bordered
                    // path, so the bitmap's initial contents show around the picture; JPEG and
                    // other known formats get a white background first.
                    if (imageformat != ImageFormat.Gif && imageformat != ImageFormat.Png) {
                        if (imageformat == ImageFormat.Jpeg) {
                            grphResult.Clear(Color.White);
                        } else if (imageformat != ImageFormat.Bmp) {
                            // In developer mode, a format that is known to GDI+ but not handled
                            // above (for example EMF) shows an error message; an unrecognised
                            // format, which GetImageFormat returns as null, is cleared to white
                            // silently.
                            if (imageformat != null && context.global.Developer) {
                                ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc() + " - imageformat is Unknown");
                            }
                            grphResult.Clear(Color.White);
                        }
                    }
                    grphResult.DrawImage(OriginalImage, new Rectangle(intWidthOriginalAdjustment, intHeightOriginalAdjustment, intWidthResult, intHeightResult), new Rectangle(0, 0, intWidthOriginal, intHeightOriginal), GraphicsUnit.Pixel);
                } else {
                    if (imageformat != ImageFormat.Gif && imageformat != ImageFormat.Png) {
                        grphResult.Clear(Color.White);
                    }
                    // Without borders the scaled picture is drawn at the origin, so the spare area
                    // is at the right or bottom edge.
                    grphResult.DrawImage(OriginalImage, new Rectangle(0, 0, intWidthResult, intHeightResult), new Rectangle(0, 0, intWidthOriginal, intHeightOriginal), GraphicsUnit.Pixel);
                }
            }
            return bmpResult;
        }
        /// <summary>
        /// Byte-array resizes without aspect preservation or stretch check; the Image overload
        /// first re-encodes through BytesFromImage.
        /// </summary>
        public static byte[] ResizeImage(ExtCore_Context context, Image image, int intWidth, int intHeight)
        {
            return ResizeImage(context, image, intWidth, intHeight, false, false);
        }
        public static byte[] ResizeImage(ExtCore_Context context, Image image, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch)
        {
	        return ResizeImage(context, BytesFromImage(image), intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch);
        }
        /// <summary>
        /// Discards the out values and fills a throwaway ExtCore_ImageMeta.
        /// </summary>
        public static byte[] ResizeImage(ExtCore_Context context, byte[] bytearrayImage, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch)
        {
	        int intOriginalWidth;
            int intOriginalHeight;
            int intOrientation;
            ExtCore_ImageMeta imagemeta = new ExtCore_ImageMeta(context);
	        return ResizeImage(context, bytearrayImage, intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch, out intOriginalWidth, out intOriginalHeight, out intOrientation, imagemeta);
        }
        public static byte[] ResizeImage(ExtCore_Context context, byte[] bytearrayImage, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch, out int intOriginalWidth, out int intOriginalHeight, out int intOrientation)
        {
            return ResizeImage(context, bytearrayImage, intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch, out intOriginalWidth, out intOriginalHeight, out intOrientation, new ExtCore_ImageMeta(context));
        }
        public static byte[] ResizeImage(ExtCore_Context context, byte[] bytearrayImage, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch, out int intOriginalWidth, out int intOriginalHeight, out int intOrientation, ExtCore_ImageMeta imagemeta)
        {
	        return ResizeImage(context, bytearrayImage, false, intWidth, intHeight, flgPreserveAspectRatio, IgnoreStretch, out intOriginalWidth, out intOriginalHeight, out intOrientation, imagemeta);
        }
        /// <summary>
        /// Decodes the bytes, reports the original size, orientation and timestamp, and returns the
        /// image re-encoded in its own format at intWidth by intHeight; it returns the input array
        /// itself when the size is not positive, when the stretch check stops it, or when the pixel
        /// format is not one listed in the switch.
        /// </summary>
        public static byte[] ResizeImage(ExtCore_Context context, byte[] bytearrayImage, bool flgRotateIfNeeded, int intWidth, int intHeight, bool flgPreserveAspectRatio, bool IgnoreStretch, out int intOriginalWidth, out int intOriginalHeight, out int intOrientation, ExtCore_ImageMeta imagemeta)
        {
            byte[] bytearrayReturn;

            bool flgWidthIgnore;
            bool flgHeightIgnore;

            System.Drawing.Imaging.ImageFormat imageformat;

            int intWidthOriginal;
            int intHeightOriginal;
            int intWidthOriginalAdjustment = 0;
            int intHeightOriginalAdjustment = 0;
            int intWidthResult;
            int intHeightResult;
            float fltScale = 0.0f;
            float fltScaleWidth = 0.0f;
            float fltScaleHeight = 0.0f;

            flgWidthIgnore = false;
            flgHeightIgnore = false;

            MemoryStream mem_stream;
	        
            mem_stream=new MemoryStream(bytearrayImage);
            // The decoded image is disposed at the end of this block, so nothing after it may use
            // it.
            using (Image image = System.Drawing.Image.FromStream(mem_stream)) {
                // The out values are assigned before any early return, so callers always receive
                // them.
                intOriginalWidth=image.Width;
                intOriginalHeight=image.Height;

                intOrientation=ExtDesk_Image.GetOrientation(image);
                if (imagemeta != null) {
	                // Timestamp parsing reports its own failures and does not stop the resize.
	                GetTimeStamp(context, image, imagemeta);
                }
        	
                // For orientation 6 or 8 the target sides are swapped, for example 800x600 becomes
                // 600x800.
                if (flgRotateIfNeeded) {
	                SwapWidthHeightIfNeeded(image, ref intWidth, ref intHeight);
                }

                imageformat=ExtDesk_Image.GetImageFormat(image);


                if (intWidth<=0 || intHeight<=0) {
	                return bytearrayImage;
	            }

                // Same rule as in ResizeByFixedSize: enlargement is skipped only when both sides
                // are already smaller than the target.
                if (IgnoreStretch) {
	                if (image.Width<intWidth) {
		                flgWidthIgnore=true;
	                }
	                if (image.Height<intHeight) {
		                flgHeightIgnore=true;
	                }
	                if (flgWidthIgnore && flgHeightIgnore) {
		                return bytearrayImage;
	                }
                }

                if (intWidth==1) {
		                intWidth=2;
	                }
	                if (intHeight==1) {
		                intHeight=2;
	            }


                intWidthOriginal=image.Width;
                intHeightOriginal=image.Height;
                intWidthOriginalAdjustment=0;
                intHeightOriginalAdjustment=0;
                intWidthResult=0;
                intHeightResult=0;
                fltScale=0;
                fltScaleWidth=0;
                fltScaleHeight=0;

                // The two ratios are computed here and used later only for the letterbox layout in
                // the switch.
                fltScaleWidth = (float)(((float) intWidth) / ((float) intWidthOriginal));
                fltScaleHeight = (float)(((float) intHeight) / ((float) intHeightOriginal));
            

	               // we fit all the image into the given rectangel, we can have gaps in the rectangel

                System.Drawing.Imaging.PixelFormat pixelformat = image.PixelFormat;
                string tempname = pixelformat.ToString();

                if (tempname.IndexOf("Indexed")!=-1 || tempname.IndexOf("indexed")!=-1)
                {
                    // Indexed images are redrawn into 24-bit RGB because Graphics.FromImage cannot
                    // draw on indexed formats.
                    pixelformat = PixelFormat.Format24bppRgb;
                }

                // Only the pixel formats listed below are redrawn; any other one, such as 48-bit
                // RGB, falls to the default branch and returns the input bytes.
                switch (pixelformat)
                {
                    case PixelFormat.Undefined:
                    case PixelFormat.Max:
                    case PixelFormat.Gdi:
                    case PixelFormat.Format16bppRgb555:
                    case PixelFormat.Format16bppRgb565:
                    case PixelFormat.Format24bppRgb:
                    case PixelFormat.Format32bppRgb:
                    case PixelFormat.Alpha:
                    case PixelFormat.Format16bppArgb1555:
                    case PixelFormat.PAlpha:
                    case PixelFormat.Format32bppPArgb:
                    case PixelFormat.Extended:
                    case PixelFormat.Format16bppGrayScale:
                    case PixelFormat.Format64bppPArgb:
                    case PixelFormat.Canonical:
                    case PixelFormat.Format32bppArgb:
                    case PixelFormat.Format64bppArgb:
                        if (fltScaleHeight < fltScaleWidth)
                        {
                            fltScale = fltScaleHeight;
                            intWidthOriginalAdjustment = Convert.ToInt32((intWidth - (intWidthOriginal * fltScale)) / 2);
                        }
                        else
                        {
                            fltScale = fltScaleWidth;
                            intHeightOriginalAdjustment = Convert.ToInt32((intHeight - (intHeightOriginal * fltScale)) / 2);
                        }

                        intWidthResult = (int)(intWidthOriginal * fltScale);
                        intHeightResult = (int)(intHeightOriginal * fltScale);

                        // The result bitmap has the exact target size; the source's property items
                        // are copied onto it before drawing.
                        using (Bitmap bmpOriginal = new Bitmap(intWidth, intHeight, pixelformat))
                        {
                            CloneProperties(bmpOriginal, image);
                            //Will fit the image into the GivenRectangle, But This will Also have Borders

                            using (Graphics grphOriginalResult = System.Drawing.Graphics.FromImage((System.Drawing.Image)bmpOriginal))
                            {
                                grphOriginalResult.SmoothingMode = SmoothingMode.AntiAlias;
                                grphOriginalResult.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                grphOriginalResult.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                if (imageformat != System.Drawing.Imaging.ImageFormat.Gif || imageformat != System.Drawing.Imaging.ImageFormat.Png)
                                {
                                    grphOriginalResult.Clear(System.Drawing.Color.White);
                                }

                                // With aspect preservation the picture is scaled by the smaller
                                // ratio and centred; without it, the picture is stretched to fill
                                // the whole target.
                                if (flgPreserveAspectRatio)
                                {
                                    grphOriginalResult.DrawImage(image, new System.Drawing.Rectangle(intWidthOriginalAdjustment, intHeightOriginalAdjustment, intWidthResult, intHeightResult), new System.Drawing.Rectangle(0, 0, intWidthOriginal, intHeightOriginal), System.Drawing.GraphicsUnit.Pixel);
                                }
                                else
                                {
                                    grphOriginalResult.DrawImage(image, new System.Drawing.Rectangle(0, 0, intWidth, intHeight), new System.Drawing.Rectangle(0, 0, intWidthOriginal, intHeightOriginal), System.Drawing.GraphicsUnit.Pixel);
                                }

                                using (System.IO.MemoryStream mem_streamResult = new System.IO.MemoryStream())
                                {
                                    // The encoder is the source's format, as mapped by
                                    // GetImageFormat.
                                    bmpOriginal.Save(mem_streamResult, imageformat);
                                    if (flgRotateIfNeeded)
                                    {
                                        ExtDesk_Image.RotateIfNeeded(bmpOriginal, intOrientation);
                                    }
                                    bytearrayReturn = mem_streamResult.ToArray();
                                }
                            }
                        }
                        break;
                    default:
                        bytearrayReturn = bytearrayImage;
                        break;
                }
            }

	        return bytearrayReturn;
        
        }
        /// <summary>
        /// Rotates the image in place according to the orientation stored in its
        /// properties.
        /// </summary>
        /// <param name="image">image that will be rotated in place</param>
        public static void RotateIfNeeded(Image image)
        {
            int intOrientation = ExtDesk_Image.GetOrientation(image);
            ExtDesk_Image.RotateIfNeeded(image, intOrientation);
        }
        /// <summary>
        /// Applies the rotation for orientation 3, 6 or 8 in place; any other value, including 0
        /// from a missing property, leaves the image unchanged.
        /// </summary>
        public static void RotateIfNeeded(Image image, int intOrientation)
        {
            switch (intOrientation)
            {

                //3: landscape, rotated 180
                case 3:
                    image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                //6: portrait, rotated 90 CCW. Camera is pointing to left. The "top" 
                //is on the right
                case 6:
                    image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                //8: portrait, rotated 270 CCW. Camera is pointing to right, "top" is 
                //on the left
                case 8:
                    image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
        }
        /// <summary>
        /// Like the two-argument overload but reads the orientation itself and reports the
        /// dimensions after rotation, so orientation 6 on an 800x600 image gives 600x800.
        /// </summary>
        public static void RotateIfNeeded(Image image, out int intImageWidth, out int intImageHeight)
        {
            switch (ExtDesk_Image.GetOrientation(image))
            {
                //3: landscape, rotated 180
                case 3:
                    image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    intImageWidth = image.Width;
                    intImageHeight = image.Height;
                    break;
                //6: portrait, rotated 90 CCW. Camera is pointing to left. The "top" is on the right
                case 6:
                    image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    intImageWidth = image.Width;
                    intImageHeight = image.Height;
                    break;
                //8: portrait, rotated 270 CCW. Camera is pointing to right, "top" is on the left
                case 8:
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
        public static void SwapWidthHeightIfNeeded(Image image, ref int intWidth, ref int intHeight)
        {
            ExtDesk_Image.SwapWidthHeightIfNeeded(ExtDesk_Image.GetOrientation(image), ref intWidth, ref intHeight);
        }
        /// <summary>
        /// Only orientations 6 and 8 swap the values, matching the 90 and 270 degree turns in
        /// RotateIfNeeded.
        /// </summary>
        public static void SwapWidthHeightIfNeeded(int intOrientation, ref int intWidth, ref int intHeight)
        {

            //6: portrait, rotated 90 CCW. Camera is pointing to left. The "top" is on the right
            //8: portrait, rotated 270 CCW. Camera is pointing to right, "top" is on the left
            if (intOrientation == 6 || intOrientation == 8) {
                int intTmp = intWidth;
                intWidth = intHeight;
                intHeight = intTmp;
            }
        }
    }  
}
