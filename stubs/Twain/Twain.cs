// Stand-in for the TWAIN scanner interface (a device that can't be had here). Its paper feed is a folder of
// image files named by FeedFolder (environment variable CYMEVAN_TWAIN_FEED, else "Scanner_Feed" next to the exe).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CymeVan
{
    public enum TwainCommand { Not, CloseRequest, CloseOk, DeviceEvent, TransferReady }

    public class Twain
    {
        private static readonly string[] PageTypes = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff" };
        private static Twain instance;
        private IntPtr hwnd;
        private List<string> pending = new List<string>();
        private bool ready;
        private readonly List<IntPtr> handedOver = new List<IntPtr>();

        public static Twain Instance => instance ?? (instance = new Twain());

        /// <summary>The folder whose image files are the pages in the feeder.</summary>
        public static string FeedFolder { get; set; } = Environment.GetEnvironmentVariable("CYMEVAN_TWAIN_FEED")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scanner_Feed");

        /// <summary>The pages of the last transfer (DIB handles), for TransferReady listeners.</summary>
        public List<IntPtr> pics = new List<IntPtr>();

        /// <summary>Raised after a transfer, once the pages are in pics.</summary>
        public event Action<IntPtr> TransferReady;

        public void Init(IntPtr hwndp) { hwnd = hwndp; }

        /// <summary>The one source: the folder feed, when its folder exists.</summary>
        public List<string> GetSources()
        {
            var list = new List<string>();
            if (Directory.Exists(FeedFolder)) list.Add("Folder feed (" + FeedFolder + ")");
            return list;
        }

        /// <summary>Loads the feeder: the page files waiting now are the ones the next transfer hands over.</summary>
        public void Acquire()
        {
            // The pages of the previous transfer are given back (their windows hold their own copies).
            foreach (IntPtr old in handedOver) Marshal.FreeHGlobal(old);
            handedOver.Clear();
            pics.Clear();
            pending = Directory.Exists(FeedFolder)
                ? Directory.GetFiles(FeedFolder).Where(f => PageTypes.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).ToList()
                : new List<string>();
            ready = true;
            // The source announces itself with the next message the application pumps.
            if (hwnd != IntPtr.Zero) Nudge(hwnd);
        }

        /// <summary>After Acquire, the first message reports the pages ready (or the source closing when the feeder is empty).</summary>
        public TwainCommand PassMessage(ref Message m)
        {
            if (!ready) return TwainCommand.Not;
            ready = false;
            return pending.Count > 0 ? TwainCommand.TransferReady : TwainCommand.CloseRequest;
        }

        /// <summary>Hands each pending page over as a DIB (BITMAPINFOHEADER + bottom-up 24-bit rows) in global memory.</summary>
        public ArrayList TransferPictures()
        {
            var list = new ArrayList();
            foreach (string file in pending)
            {
                IntPtr dib;
                using (var img = Image.FromFile(file)) dib = ToDib(img);
                handedOver.Add(dib);
                list.Add(dib);
                pics.Add(dib);
            }
            pending.Clear();
            if (pics.Count > 0) TransferReady?.Invoke(pics[0]);
            return list;
        }

        /// <summary>Closes the session.</summary>
        public void CloseSrc()
        {
            ready = false;
            pending.Clear();
        }

        private static IntPtr ToDib(Image img)
        {
            int w = img.Width, h = img.Height, stride = (w * 3 + 3) & ~3;
            using (var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.DrawImage(img, new Rectangle(0, 0, w, h)); }
                IntPtr dib = Marshal.AllocHGlobal(40 + stride * h);
                var head = new byte[40];
                BitConverter.GetBytes(40).CopyTo(head, 0);
                BitConverter.GetBytes(w).CopyTo(head, 4);
                BitConverter.GetBytes(h).CopyTo(head, 8);
                BitConverter.GetBytes((short)1).CopyTo(head, 12);
                BitConverter.GetBytes((short)24).CopyTo(head, 14);
                BitConverter.GetBytes(stride * h).CopyTo(head, 20);
                Marshal.Copy(head, 0, dib, 40);
                BitmapData d = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                var row = new byte[stride];
                for (int y = 0; y < h; y++)
                {
                    Marshal.Copy(d.Scan0 + y * d.Stride, row, 0, w * 3);
                    Marshal.Copy(row, 0, dib + 40 + (h - 1 - y) * stride, stride);
                }
                bmp.UnlockBits(d);
                return dib;
            }
        }

        private static void Nudge(IntPtr hwnd)
        {
            Control c = Control.FromHandle(hwnd);
            if (c != null && c.IsHandleCreated) c.BeginInvoke((Action)(() => { }));
        }
    }
}
