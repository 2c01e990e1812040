// Stand-in for the Unity engine (UnityEngine.dll): the JPEG writer behind Texture2D.EncodeToJPG.
// Baseline JPEG, YCbCr without subsampling, quantization scaled by quality as libjpeg does, and
// plain Huffman tables (every DC category 4 bits, every AC symbol 8 bits) written into the file.
using System;
using System.IO;

namespace UnityEngine
{
    internal static class JpegEncoder
    {
        static readonly int[] _g_aZigzag = {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5,
            12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51,
            58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };

        static readonly int[] _g_aLumQuant = {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55,
            14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
            49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };

        static readonly int[] _g_aChromQuant = {
            17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99,
            24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };

        // AC symbols: end of block, sixteen zeros, then (run << 4 | size) for each run and size.
        static readonly byte[] _g_aAcSymbols = _acSymbols();

        static byte[] _acSymbols()
        {
            byte[] s = new byte[162];
            s[0] = 0x00;
            s[1] = 0xF0;
            int n = 2;
            for (int run = 0; run < 16; run++)
                for (int size = 1; size <= 10; size++)
                    s[n++] = (byte)(run << 4 | size);
            return s;
        }

        sealed class BitWriter
        {
            readonly MemoryStream _m_msOut;
            int _m_iBuffer = 0;
            int _m_iCount = 0;

            public BitWriter(MemoryStream _out) { _m_msOut = _out; }

            public void write(int _bits, int _length)
            {
                for (int i = _length - 1; i >= 0; i--)
                {
                    _m_iBuffer = (_m_iBuffer << 1) | ((_bits >> i) & 1);
                    if (++_m_iCount == 8)
                        _flushByte();
                }
            }

            void _flushByte()
            {
                _m_msOut.WriteByte((byte)_m_iBuffer);
                if (_m_iBuffer == 0xFF)
                    _m_msOut.WriteByte(0);
                _m_iBuffer = 0;
                _m_iCount = 0;
            }

            // Pads the last byte with one bits.
            public void finish()
            {
                while (_m_iCount != 0)
                    write(1, 1);
            }
        }

        internal static byte[] encode(Color32[] _pixels, int _width, int _height, int _quality)
        {
            int q = Math.Max(1, Math.Min(100, _quality));
            int scale = q < 50 ? 5000 / q : 200 - q * 2;
            int[] lumQ = _scaled(_g_aLumQuant, scale);
            int[] chromQ = _scaled(_g_aChromQuant, scale);

            MemoryStream ms = new MemoryStream();
            _marker(ms, 0xD8);
            _segment(ms, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            _segment(ms, 0xDB, _quantTable(0, lumQ));
            _segment(ms, 0xDB, _quantTable(1, chromQ));
            _segment(ms, 0xC0, new byte[] { 8, (byte)(_height >> 8), (byte)_height, (byte)(_width >> 8), (byte)_width, 3,
                                            1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
            _segment(ms, 0xC4, _huffmanTables());
            _segment(ms, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });

            BitWriter bw = new BitWriter(ms);
            int[] prevDc = new int[3];
            float[][] blocks = { new float[64], new float[64], new float[64] };
            for (int by = 0; by < _height; by += 8)
            {
                for (int bx = 0; bx < _width; bx += 8)
                {
                    for (int i = 0; i < 64; i++)
                    {
                        int x = Math.Min(bx + (i & 7), _width - 1);
                        // JPEG rows go top down; the texture's go bottom up.
                        int y = _height - 1 - Math.Min(by + (i >> 3), _height - 1);
                        Color32 c = _pixels[y * _width + x];
                        blocks[0][i] = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b - 128f;
                        blocks[1][i] = -0.168736f * c.r - 0.331264f * c.g + 0.5f * c.b;
                        blocks[2][i] = 0.5f * c.r - 0.418688f * c.g - 0.081312f * c.b;
                    }
                    for (int comp = 0; comp < 3; comp++)
                        prevDc[comp] = _writeBlock(bw, blocks[comp], comp == 0 ? lumQ : chromQ, prevDc[comp]);
                }
            }
            bw.finish();
            _marker(ms, 0xD9);
            return ms.ToArray();
        }

        static int[] _scaled(int[] _base, int _scale)
        {
            int[] r = new int[64];
            for (int i = 0; i < 64; i++)
                r[i] = Math.Max(1, Math.Min(255, (_base[i] * _scale + 50) / 100));
            return r;
        }

        static void _marker(MemoryStream _ms, int _code)
        {
            _ms.WriteByte(0xFF);
            _ms.WriteByte((byte)_code);
        }

        static void _segment(MemoryStream _ms, int _code, byte[] _data)
        {
            _marker(_ms, _code);
            int len = _data.Length + 2;
            _ms.WriteByte((byte)(len >> 8));
            _ms.WriteByte((byte)len);
            _ms.Write(_data, 0, _data.Length);
        }

        static byte[] _quantTable(int _id, int[] _table)
        {
            byte[] d = new byte[65];
            d[0] = (byte)_id;
            for (int i = 0; i < 64; i++)
                d[1 + i] = (byte)_table[_g_aZigzag[i]];
            return d;
        }

        // DC tables 0 and 1: categories 0..11, 4 bits each; AC tables 0 and 1: 162 symbols, 8
        // bits each.
        static byte[] _huffmanTables()
        {
            MemoryStream ms = new MemoryStream();
            for (int id = 0; id < 2; id++)
            {
                ms.WriteByte((byte)(0x00 | id));
                for (int len = 1; len <= 16; len++)
                    ms.WriteByte((byte)(len == 4 ? 12 : 0));
                for (int v = 0; v < 12; v++)
                    ms.WriteByte((byte)v);
            }
            for (int id = 0; id < 2; id++)
            {
                ms.WriteByte((byte)(0x10 | id));
                for (int len = 1; len <= 16; len++)
                    ms.WriteByte((byte)(len == 8 ? 162 : 0));
                ms.Write(_g_aAcSymbols, 0, 162);
            }
            return ms.ToArray();
        }

        static int _acCode(int _symbol)
        {
            return Array.IndexOf(_g_aAcSymbols, (byte)_symbol);
        }

        // Transforms, quantizes and writes one 8x8 block; returns its DC value.
        static int _writeBlock(BitWriter _bw, float[] _block, int[] _quant, int _prevDc)
        {
            float[] tmp = new float[64];
            float[] dct = new float[64];
            for (int y = 0; y < 8; y++)
                for (int u = 0; u < 8; u++)
                {
                    double s = 0;
                    for (int x = 0; x < 8; x++)
                        s += _block[y * 8 + x] * Math.Cos((2 * x + 1) * u * Math.PI / 16);
                    tmp[y * 8 + u] = (float)(s * (u == 0 ? Math.Sqrt(0.125) : 0.5));
                }
            for (int u = 0; u < 8; u++)
                for (int v = 0; v < 8; v++)
                {
                    double s = 0;
                    for (int y = 0; y < 8; y++)
                        s += tmp[y * 8 + u] * Math.Cos((2 * y + 1) * v * Math.PI / 16);
                    dct[v * 8 + u] = (float)(s * (v == 0 ? Math.Sqrt(0.125) : 0.5));
                }
            int[] coef = new int[64];
            for (int i = 0; i < 64; i++)
            {
                int pos = _g_aZigzag[i];
                coef[i] = Math.Max(-1023, Math.Min(1023, (int)Math.Round(dct[pos] / _quant[pos])));
            }

            int diff = coef[0] - _prevDc;
            int cat = _category(diff);
            _bw.write(cat, 4);
            if (cat > 0)
                _bw.write(_valueBits(diff, cat), cat);

            int run = 0;
            for (int i = 1; i < 64; i++)
            {
                if (coef[i] == 0)
                {
                    run++;
                    continue;
                }
                while (run > 15)
                {
                    _bw.write(_acCode(0xF0), 8);
                    run -= 16;
                }
                int size = _category(coef[i]);
                _bw.write(_acCode(run << 4 | size), 8);
                _bw.write(_valueBits(coef[i], size), size);
                run = 0;
            }
            if (run > 0)
                _bw.write(_acCode(0x00), 8);
            return coef[0];
        }

        static int _category(int _v)
        {
            int a = Math.Abs(_v), n = 0;
            while (a > 0)
            {
                n++;
                a >>= 1;
            }
            return n;
        }

        static int _valueBits(int _v, int _size)
        {
            return _v >= 0 ? _v : _v + (1 << _size) - 1;
        }
    }
}
