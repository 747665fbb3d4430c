// Stand-in for Emgu.CV (not served here): only what OMR.UpdateData.cs calls (an image over pixel memory, colour conversion).
using System;
using System.Runtime.InteropServices;

namespace Emgu.CV.Structure
{
    public interface IColor { int Channels { get; } }
    public struct Gray : IColor { public int Channels => 1; }
    public struct Bgr : IColor { public int Channels => 3; }
}

namespace Emgu.CV
{
    using Emgu.CV.Structure;

    /// <summary>A packed 8-bit image; the pixels are copied from the given memory when it is made.</summary>
    public class Image<TColor, TDepth> where TColor : struct, IColor
    {
        public int Width { get; }
        public int Height { get; }
        public byte[] Data { get; }
        private static int Channels => default(TColor).Channels;

        private Image(int width, int height, byte[] data) { Width = width; Height = height; Data = data; }

        public Image(int width, int height, int stride, IntPtr scan0)
        {
            Width = width; Height = height;
            int row = width * Channels;
            Data = new byte[row * height];
            for (int y = 0; y < height; y++) Marshal.Copy(scan0 + y * stride, Data, y * row, row);
        }

        public Image<TOtherColor, TOtherDepth> Convert<TOtherColor, TOtherDepth>() where TOtherColor : struct, IColor
        {
            int from = Channels, to = default(TOtherColor).Channels, n = Width * Height;
            var o = new byte[n * to];
            for (int i = 0; i < n; i++)
            {
                // Bgr to grey uses the usual luma weights; grey to Bgr repeats the value.
                byte v = from == 1 ? Data[i] : (byte)Math.Round(0.114 * Data[i * 3] + 0.587 * Data[i * 3 + 1] + 0.299 * Data[i * 3 + 2]);
                if (to == 1) o[i] = v;
                else if (from == to) Array.Copy(Data, i * 3, o, i * 3, 3);
                else { o[i * 3] = v; o[i * 3 + 1] = v; o[i * 3 + 2] = v; }
            }
            return new Image<TOtherColor, TOtherDepth>(Width, Height, o);
        }
    }
}
