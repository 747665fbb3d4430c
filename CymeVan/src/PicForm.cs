using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// A window showing one scanned page handed over by the scanner as a DIB (BITMAPINFOHEADER,
    /// palette for 1/4/8-bit pages, rows bottom-up unless the height is negative). The page is
    /// copied at construction, so the DIB's memory stays the scanner's.
    /// </summary>
    public class PicForm : Form
    {
        private readonly Bitmap page;
        private readonly PictureBox pictureBox;

        public PicForm(IntPtr dib)
        {
            page = FromDib(dib);
            pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = page };
            Controls.Add(pictureBox);
            ClientSize = new Size(600, 800);
        }

        /// <summary>Writes the page as temp_Image\{Text}.jpg under the exe's folder, where OMR picks it up.</summary>
        public void imageinformation()
        {
            string folder = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "temp_Image");
            Directory.CreateDirectory(folder);
            page.Save(Path.Combine(folder, Text + ".jpg"), ImageFormat.Jpeg);
        }

        private static Bitmap FromDib(IntPtr dib)
        {
            int headerSize = Marshal.ReadInt32(dib, 0);
            int w = Marshal.ReadInt32(dib, 4), h = Marshal.ReadInt32(dib, 8);
            int bits = Marshal.ReadInt16(dib, 14), used = Marshal.ReadInt32(dib, 32);
            bool topDown = h < 0;
            h = Math.Abs(h);
            int colours = bits <= 8 ? (used != 0 ? used : 1 << bits) : 0;
            var palette = new Color[colours];
            for (int i = 0; i < colours; i++)
            {
                int e = Marshal.ReadInt32(dib, headerSize + i * 4);
                palette[i] = Color.FromArgb((e >> 16) & 255, (e >> 8) & 255, e & 255);
            }
            IntPtr pixels = dib + headerSize + colours * 4;
            int stride = ((w * bits + 31) / 32) * 4;
            var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData d = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            var src = new byte[stride];
            var dst = new byte[w * 3];
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(pixels + (topDown ? y : h - 1 - y) * stride, src, 0, stride);
                for (int x = 0; x < w; x++)
                {
                    Color c;
                    if (bits >= 24) c = Color.FromArgb(src[x * bits / 8 + 2], src[x * bits / 8 + 1], src[x * bits / 8]);
                    else c = palette[(src[x * bits / 8] >> (8 - bits - (x * bits % 8))) & ((1 << bits) - 1)];
                    dst[x * 3] = c.B; dst[x * 3 + 1] = c.G; dst[x * 3 + 2] = c.R;
                }
                Marshal.Copy(dst, 0, d.Scan0 + y * d.Stride, w * 3);
            }
            bmp.UnlockBits(d);
            return bmp;
        }
    }
}
