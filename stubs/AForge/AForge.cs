// Stand-in for AForge.Imaging (not served here): only the filters the OMR form calls, doing the real image work.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    /// <summary>Measures the angle of a page's text lines (degrees, counter-clockwise positive) on a grey image.</summary>
    public class DocumentSkewChecker
    {
        public double MaxSkewToDetect { get; set; } = 30;

        public double GetSkewAngle(Bitmap image)
        {
            byte[] g = Filters.Pixels.ReadGray(image, out int w, out int h);
            var xs = new System.Collections.Generic.List<int>();
            var ys = new System.Collections.Generic.List<int>();
            // Dark pixels that sit on a light one: the lower edges of lines and marks.
            for (int y = 0; y < h - 1; y++)
                for (int x = 0; x < w; x++)
                    if (g[y * w + x] < 128 && g[(y + 1) * w + x] >= 128) { xs.Add(x); ys.Add(y); }
            if (xs.Count == 0) return 0;
            // The angle whose projection piles the edge points into the fewest, fullest rows wins.
            double best = 0, bestScore = -1;
            for (double a = -MaxSkewToDetect; a <= MaxSkewToDetect + 1e-9; a += 0.1)
            {
                double t = Math.Tan(a * Math.PI / 180);
                int off = w + 1;
                var bins = new int[h + 2 * off];
                double score = 0;
                for (int i = 0; i < xs.Count; i++)
                {
                    // A line rising to the right (counter-clockwise on screen) has y falling as x grows.
                    int r = (int)Math.Round(ys[i] + xs[i] * t) + off;
                    score += 2 * bins[r] + 1; bins[r]++;
                }
                if (score > bestScore + 1e-6) { bestScore = score; best = a; }
            }
            return Math.Round(best, 1);
        }
    }
}

namespace AForge.Imaging.Filters
{
    internal static class Pixels
    {
        /// <summary>Reads any bitmap as one grey byte per pixel.</summary>
        internal static byte[] ReadGray(Bitmap src, out int w, out int h)
        {
            w = src.Width; h = src.Height;
            byte[] bgr = ReadBgr(src);
            var g = new byte[w * h];
            for (int i = 0; i < g.Length; i++) g[i] = (byte)((bgr[i * 3] + bgr[i * 3 + 1] + bgr[i * 3 + 2]) / 3);
            return g;
        }

        /// <summary>Reads any bitmap as 3 bytes (B,G,R) per pixel, rows packed.</summary>
        internal static byte[] ReadBgr(Bitmap src)
        {
            int w = src.Width, h = src.Height;
            using (var tmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                if (src.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    byte[] idx = Read(src, PixelFormat.Format8bppIndexed, 1);
                    Color[] pal = src.Palette.Entries;
                    var o = new byte[w * h * 3];
                    for (int i = 0; i < w * h; i++) { Color c = pal[idx[i]]; o[i * 3] = c.B; o[i * 3 + 1] = c.G; o[i * 3 + 2] = c.R; }
                    return o;
                }
                using (Graphics gr = Graphics.FromImage(tmp)) gr.DrawImage(src, new Rectangle(0, 0, w, h));
                return Read(tmp, PixelFormat.Format24bppRgb, 3);
            }
        }

        private static byte[] Read(Bitmap b, PixelFormat f, int bpp)
        {
            int w = b.Width, h = b.Height;
            BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, f);
            var o = new byte[w * h * bpp];
            for (int y = 0; y < h; y++) Marshal.Copy(d.Scan0 + y * d.Stride, o, y * w * bpp, w * bpp);
            b.UnlockBits(d);
            return o;
        }

        internal static Bitmap Rgb24(byte[] bgr, int w, int h)
        {
            var b = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            Write(b, bgr, 3);
            return b;
        }

        private static void Write(Bitmap b, byte[] px, int bpp)
        {
            int w = b.Width, h = b.Height;
            BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, b.PixelFormat);
            for (int y = 0; y < h; y++) Marshal.Copy(px, y * w * bpp, d.Scan0 + y * d.Stride, w * bpp);
            b.UnlockBits(d);
        }
    }

    /// <summary>Weighted RGB to grey. The grey is kept in a 24bpp image (R = G = B): Mono's libgdiplus
    /// cannot rotate 8bpp indexed images, which the barcode reader does.</summary>
    public class Grayscale
    {
        private readonly double cr, cg, cb;
        public Grayscale(double cr, double cg, double cb) { this.cr = cr; this.cg = cg; this.cb = cb; }

        public Bitmap Apply(Bitmap image)
        {
            int w = image.Width, h = image.Height;
            byte[] bgr = Pixels.ReadBgr(image);
            for (int i = 0; i < w * h; i++)
            {
                byte v = (byte)Math.Min(255, Math.Round(cr * bgr[i * 3 + 2] + cg * bgr[i * 3 + 1] + cb * bgr[i * 3]));
                bgr[i * 3] = bgr[i * 3 + 1] = bgr[i * 3 + 2] = v;
            }
            return Pixels.Rgb24(bgr, w, h);
        }
    }

    /// <summary>Cuts a rectangle out of an image (clipped to the image), keeping its pixel format.</summary>
    public class Crop
    {
        private readonly Rectangle rect;
        public Crop(Rectangle rect) { this.rect = rect; }

        public Bitmap Apply(Bitmap image)
        {
            Rectangle r = Rectangle.Intersect(rect, new Rectangle(0, 0, image.Width, image.Height));
            return image.Clone(r, image.PixelFormat);
        }
    }

    /// <summary>Rotates counter-clockwise by an angle in degrees with bilinear sampling; the result grows to hold the whole image.</summary>
    public class RotateBilinear
    {
        private readonly double angle;
        public Color FillColor { get; set; } = Color.Black;
        public RotateBilinear(double angle) { this.angle = angle; }

        public Bitmap Apply(Bitmap image)
        {
            int w = image.Width, h = image.Height;
            byte[] src = Pixels.ReadBgr(image);
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            int nw = (int)Math.Ceiling(Math.Abs(w * cos) + Math.Abs(h * sin) - 1e-9);
            int nh = (int)Math.Ceiling(Math.Abs(w * sin) + Math.Abs(h * cos) - 1e-9);
            double cx = (w - 1) / 2.0, cy = (h - 1) / 2.0, ncx = (nw - 1) / 2.0, ncy = (nh - 1) / 2.0;
            byte[] fill = { FillColor.B, FillColor.G, FillColor.R };
            var dst = new byte[nw * nh * 3];
            for (int y = 0; y < nh; y++)
                for (int x = 0; x < nw; x++)
                {
                    // Inverse mapping: where in the source this output pixel comes from (y axis points down).
                    double dx = x - ncx, dy = y - ncy;
                    double sx = dx * cos - dy * sin + cx, sy = dx * sin + dy * cos + cy;
                    int o = (y * nw + x) * 3;
                    int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
                    if (x0 < 0 || y0 < 0 || x0 >= w - 1 || y0 >= h - 1)
                    {
                        Array.Copy(fill, 0, dst, o, 3);
                        continue;
                    }
                    double fx = sx - x0, fy = sy - y0;
                    for (int c = 0; c < 3; c++)
                    {
                        double p00 = src[(y0 * w + x0) * 3 + c], p10 = src[(y0 * w + x0 + 1) * 3 + c];
                        double p01 = src[((y0 + 1) * w + x0) * 3 + c], p11 = src[((y0 + 1) * w + x0 + 1) * 3 + c];
                        dst[o + c] = (byte)Math.Round(p00 * (1 - fx) * (1 - fy) + p10 * fx * (1 - fy) + p01 * (1 - fx) * fy + p11 * fx * fy);
                    }
                }
            return Pixels.Rgb24(dst, nw, nh);
        }
    }
}
