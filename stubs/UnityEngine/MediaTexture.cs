// Stand-in for the Unity engine: textures. Image files are not decoded; their size is read from the
// PNG or JPEG header. Pixels start transparent black (the headless screen reads as opaque black) and
// EncodeToPNG writes a real PNG of the texture's size and pixels.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's textures without decoding or drawing. A Texture2D holds a size and a pixel
    /// array that is made lazily and starts transparent black. LoadImage takes only the size from a
    /// PNG or JPEG header and clears the pixels. EncodeToPNG writes Unity's bottom-up rows top row
    /// first, gives each row filter byte 0, and writes RGB for RGB24 and RGBA for every other
    /// format.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, PVRTC_RGB2 = 30 }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        int w, h;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = width;
            h = height;
            this.format = format;
        }

        public TextureFormat format { get; private set; }
        public override int width => w;
        public override int height => h;

        Color32[] Pixels => pixels ?? (pixels = new Color32[w * h]);

        // Reads the size from a PNG or JPEG header; an unknown format gives Unity's 8x8 placeholder and false.
        public bool LoadImage(byte[] data)
        {
            pixels = null;
            if (TryReadSize(data, out w, out h))
                return true;
            // On an unknown format the pixels stay transparent black, whereas Unity's 8x8 texture
            // then shows a placeholder picture.
            w = h = 8;
            return false;
        }

        internal static bool TryReadSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d == null)
                return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return width > 0 && height > 0;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
                return false;
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) { i++; continue; }
                int marker = d[i + 1];
                if (marker == 0xFF) { i++; continue; }
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                int len = (d[i + 2] << 8) | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = (d[i + 5] << 8) | d[i + 6];
                    width = (d[i + 7] << 8) | d[i + 8];
                    return width > 0 && height > 0;
                }
                i += 2 + len;
            }
            return false;
        }

        void SetPixel(int x, int y, Color32 color)
        {
            if (x >= 0 && y >= 0 && x < w && y < h)
                Pixels[y * w + x] = color;
        }

        // Copies from the screen, which in this headless engine is opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, new Color32(0, 0, 0, 255));
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            int bpp = alpha ? 4 : 3;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + w * bpp];
                Color32[] px = Pixels;
                for (int y = h - 1; y >= 0; y--)
                {
                    for (int x = 0; x < w; x++)
                    {
                        Color32 c = px[y * w + x];
                        int o = 1 + x * bpp;
                        row[o] = c.r; row[o + 1] = c.g; row[o + 2] = c.b;
                        if (alpha)
                            row[o + 3] = c.a;
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            Put(ihdr, 0, w);
            Put(ihdr, 4, h);
            ihdr[8] = 8;
            ihdr[9] = (byte)(alpha ? 6 : 2);
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Put(byte[] b, int o, int v)
        {
            b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[12 + data.Length];
            Put(b, 0, data.Length);
            for (int i = 0; i < 4; i++)
                b[4 + i] = (byte)type[i];
            Buffer.BlockCopy(data, 0, b, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            Put(b, 8 + data.Length, (int)~crc);
            s.Write(b, 0, b.Length);
        }
    }
}
