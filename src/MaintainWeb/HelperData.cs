/*
 * Holds static web-layer helpers for storing uploaded media, producing resized copies and
 * thumbnails, resolving a city id, and lenient parsing of form strings. SaveMedia maps the object
 * type to a folder name and writes the upload under SServer.MediaRoot in a per-month folder. For
 * images it also makes a 1200-pixel-bounded copy and optionally calls CreateThumb, which uses
 * FixedSize. Only after that does it record the file through MediaUtility.AddMedia. The converters
 * return 0 or false for null or unparseable text instead of throwing, which is how
 * ComandaController reads its form fields.
 */
using System;
using System.Linq;
using System.Web;

// Others
using System.IO;
using System.Web.UI;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CoreWeb.MaintainWeb
{
    public static class HelperData
    {
        /// <summary>
        /// SaveMedia
        /// </summary>
        /// <param name="object_type">
        /// articol_generic
        /// articol_generic_fisatehnica
        /// articol_generic_instructiuni
        /// articol_specific
        /// categorie_articol
        /// </param>
        /// <param name="object_id"></param>
        /// <param name="file"></param>
        /// <param name="is_image"></param>
        /// <param name="need_thumb"></param>
        /// <returns></returns>
        public static bool SaveMedia(string object_type, int object_id, HttpPostedFileBase file, bool is_image = false, bool need_thumb = false)
        {
            string media_type = "";

            // Each accepted object_type maps to a folder name with hyphens for underscores; any
            // other value throws before anything is written to disk.
            if (object_type == "articol_generic") media_type = "articol-generic";
            else if (object_type == "articol_generic_fisatehnica") media_type = "articol-generic-fisatehnica";
            else if (object_type == "articol_generic_instructiuni") media_type = "articol-generic-instructiuni";
            else if (object_type == "articol_specific") media_type = "articol-specific";
            else if (object_type == "categorie_articol") media_type = "categorie-articol";
            else throw new Exception("Incorrect object_type provided");

                string fileName = "";
                string month = DateTime.Now.ToString("yyyy-MM");
                // pt poze cream un fisier nou
                if (is_image)
                {
                    // Name is id, day-and-time stamp, then the client file name without any
                    // directory part, spaces turned to hyphens and lowercased: id 15, day 07 at
                    // 14:05:09 and "My Photo.JPG" give 15_07140509_my-photo.jpg.
                    fileName = string.Format("{0}_{1}_{2}", object_id.ToString(), DateTime.Now.ToString("ddHHmmss"), Path.GetFileName(file.FileName).Replace(" ", "-").ToLower());
                }
                // pt restul fisierelor pastram numele original, cu id-ul si momentul in fata ca sa nu se suprascrie
                else
                {
                    fileName = string.Format("{0}_{1}_{2}", object_id.ToString(), DateTime.Now.ToString("ddHHmmss"), Path.GetFileName(file.FileName).Replace(" ", "-").ToLower());
                }

                // generare net path
                string media_path = media_type + "/" + month + "/" + fileName;

                // generare physical path
                string path = System.IO.Path.Combine(SServer.MediaRoot, media_type, month);
                string path2 = System.IO.Path.Combine(path, fileName);

                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                file.SaveAs(path2);

                Image img, img2;
                if (is_image)
                {
                    System.Threading.Thread.Sleep(200);
                    // The saved file is reopened, scaled to fit inside 1200x1200 and written
                    // beside the original with .min.jpg appended, e.g.
                    // 15_07140509_my-photo.jpg.min.jpg; both images are disposed so the lock
                    // Image.FromFile holds on the original is released before CreateThumb opens it
                    // again.
                    img = Image.FromFile(path2);
                    img2 = resizeImage(img, new Size(1200, 1200));
                    img2.Save(path2 + ".min.jpg");
                    img2.Dispose();
                    img.Dispose();

                    // CreateThumb receives the relative media_path, not the physical path, and
                    // builds its own paths from MediaRoot.
                    if (need_thumb)
                        CreateThumb(media_path);
                }



                // The media record is added only after every file write succeeded; any exception
                // above propagates and skips it, so a normal return is always true.
                VBM.Base.Business.MaintainMedia.MediaUtility.AddMedia(object_type, object_id, media_path, is_image, file.ContentType, file.ContentLength, file.FileName);

            return true;
        }
        public static void CreateThumb(string path)
        {
            // path is relative to MediaRoot as built by SaveMedia; the thumbnail mirrors it under
            // a _thumbs folder, e.g. articol-generic/<month>/x.jpg becomes
            // _thumbs/articol-generic/<month>/x.jpg.
            string pathIN = System.IO.Path.Combine(SServer.MediaRoot, path);

            Image image1 = Image.FromFile(pathIN);
            // Reads the full-size upload, not the .min copy, and fills a 240x134 frame.
            Image image = FixedSize(image1, 240, 134, true);

            string pathOUT = System.IO.Path.Combine(SServer.MediaRoot, "_thumbs", path);
            string pathOUTFolder = System.IO.Path.GetDirectoryName(pathOUT);
            if (!Directory.Exists(pathOUTFolder)) Directory.CreateDirectory(pathOUTFolder);
            
            image.Save(pathOUT);
            image.Dispose();
            image1.Dispose();
        }

        /// <summary>
        /// FixedSize
        /// </summary>
        /// <param name="image">Imaginea originala</param>
        /// <param name="Width">Latimea pe care se lucreaza</param>
        /// <param name="Height">Inaltimea pe care se lucreaza</param>
        /// <param name="needToFill">
        /// TRUE : Se adauga albul daca e cazul;  
        /// false : Se reduce imaginea pt a incapea in Width si Height
        /// </param>
        /// <returns></returns>
        public static Image FixedSize(Image image, int Width, int Height, bool needToFill)
        {
            int sourceWidth = image.Width;
            int sourceHeight = image.Height;
            int sourceX = 0;
            int sourceY = 0;
            double destX = 0;
            double destY = 0;

            double nPercent = 0;
            double nPercentW = 0;
            double nPercentH = 0;

            nPercentW = ((double)Width / sourceWidth);
            nPercentH = ((double)Height / sourceHeight);
            if (!needToFill)
            {
                // Fit mode: the smaller factor keeps the whole image inside Width x Height, and
                // the bitmap ends up exactly the scaled size with no border, e.g. 400x400 into
                // 240x134 gives 134x134.
                nPercent = Math.Min(nPercentH, nPercentW);
            }
            else
            {
                // Fill mode: the larger factor, capped at 1, makes the image cover the frame;
                // destX/destY center it and go negative when it overflows. 400x400 into 240x134:
                // factor 0.6, image 240x240 at (0,-53) on a 240x134 bitmap, so top and bottom are
                // cut. 100x50: factor 1, drawn at (70,42) with the rest of the 240x134 bitmap left
                // undrawn.
                nPercent = Math.Min(Math.Max(nPercentH, nPercentW), 1);
                destY = (Height - (sourceHeight * nPercent)) / 2;
                destX = (Width - (sourceWidth * nPercent)) / 2;
            }

            // Caps any factor above 1, so neither mode enlarges a smaller source.
            if (nPercent > 1) nPercent = 1;

             int destWidth = (int)Math.Round(sourceWidth * nPercent);
            int destHeight = (int)Math.Round(sourceHeight * nPercent);

            Bitmap bmPhoto = null;
            try
            {
                // Bitmap size adds the offsets on both sides, which in fill mode brings it back to
                // Width x Height; a zero or negative size makes the constructor throw, and that is
                // rethrown with the computed values.
                bmPhoto = new Bitmap(destWidth + (int)Math.Round(2 * destX), destHeight + (int)Math.Round(2 * destY));
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format("destWidth:{0}, destX:{1}, destHeight:{2}, desxtY:{3}, Width:{4}, Height:{5}",
                    destWidth, destX, destHeight, destY, Width, Height), ex);
            }
            Graphics grPhoto = Graphics.FromImage(bmPhoto);

            try
            {
                grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                grPhoto.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
                grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                Rectangle to = new System.Drawing.Rectangle((int)Math.Round(destX), (int)Math.Round(destY), destWidth, destHeight);
                Rectangle from = new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight);

                grPhoto.DrawImage(image, to, from, System.Drawing.GraphicsUnit.Pixel);

                return bmPhoto;
            }
            finally
            {
                // Only the Graphics is disposed here; the returned bitmap belongs to the caller,
                // and CreateThumb disposes it after saving.
                if (grPhoto != null)
                    grPhoto.Dispose();
            }
        }

        private static Image cropImage(Image img, Rectangle cropArea)
        {
            Bitmap bmpImage = new Bitmap(img);
            Bitmap bmpCrop = bmpImage.Clone(cropArea, bmpImage.PixelFormat);
            return bmpCrop;
        }
        /// <summary>
        /// resize image passing image and size
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private static Image resizeImage(Image imgToResize, Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / sourceWidth);
            nPercentH = ((float)size.Height / sourceHeight);

            // Picks the smaller factor so the result fits inside size with its aspect ratio kept;
            // unlike FixedSize it also enlarges, e.g. 600x400 gives factor 2.0 and 1200x800, and
            // 3000x2000 gives 0.4 and 1200x800, with the int casts below truncating.
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return b;
        }
        public static string GetFullWebStyleFilePath(string path)
        {
            return "http://repos.example:99/media/" + path.Replace("\\","/");
        }
        /// <summary>
        /// GetLocalitateID
        /// </summary>
        /// <param name="initial_localitate_id"></param>
        /// <param name="localitate"></param>
        /// <param name="judet"></param>
        /// <param name="tara"></param>
        /// <returns></returns>
        public static int GetLocalitateID(string initial_localitate_id, string localitate, string judet, string tara)
        {
            // Any non-zero parsed id is returned as is; only 0, from empty, non-numeric or
            // explicit "0" text, triggers creating the city.
            int localitate_id = 0;
            int.TryParse(initial_localitate_id, out localitate_id);
            
            int tara_id = 0;
            // tara must be a numeric id; a country name parses to 0, and that 0 is what AddCity
            // receives.
            int.TryParse(tara, out tara_id);

            if (localitate_id == 0)
            {
                VBM.Base.Business.MaintainCity.CityUtility cBLL = new VBM.Base.Business.MaintainCity.CityUtility();
                localitate_id = cBLL.AddCity(localitate, judet, tara_id);
            }

            return localitate_id;
        }

        #region Convertors
        public static int IntegerStabilize(object input)
        {
            int val = 0;

            if (input != null)
            {
                int.TryParse(input.ToString().Trim(), out val);
            }

            return val;
        }

        public static int ConvertInt(string input_data)
        {
            int result = 0;

            if (input_data != null)
            {
                input_data = input_data.Trim();

                // Out-of-range text such as 99999999999 fails TryParse and yields 0, the same as
                // non-numeric text.
                int.TryParse(input_data, out result);
            }

            return result;
        }
        public static bool ConvertBool(string input_data)
        {
            bool result = false;

            if (input_data != null)
            {
                input_data = input_data.Trim();

                // Accepts "1" and "true" directly; other text goes to bool.TryParse, which ignores
                // case, so "TRUE" is true while "0", "yes" and unparseable text are false.
                if (input_data.Length == 0) return false;
                if (input_data == "1") return true;
                if (input_data == "true") return true;

                bool.TryParse(input_data, out result);
            }

            return result;
        }

        public static Decimal ConvertDecimal(string input_data)
        {
            decimal result = new decimal(0);

            if (input_data != null)
            {
                // Comma becomes dot and spaces are dropped, so "1 234,5" becomes "1234.5"; text
                // with both separators like "1.234,5" becomes "1.234.5", fails parsing and returns
                // 0. Parsing uses the current culture.
                input_data = input_data.Trim().Replace(",", ".");
                input_data = input_data.Replace(" ", "");
                decimal.TryParse(input_data, out result);
            }

            return result;
        }
        #endregion
    }
}
