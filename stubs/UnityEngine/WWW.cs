// Stand-in for the Unity engine (UnityEngine.dll): a download. A file:// address is read at once;
// an http(s):// address is fetched with a GET on a background task. A coroutine that yields it
// waits until it is done. Its texture is a blank placeholder of the image's size (PNG or JPEG header;
// 8 x 8 for other data), as no image is decoded here.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient _g_hcClient = new HttpClient();

        readonly CancellationTokenSource _m_ctsCancel = new CancellationTokenSource();
        volatile bool _m_bDone = false;
        byte[] _m_aBytes = new byte[0];
        string _m_sError = null;
        Texture2D _m_tTexture = null;

        public WWW(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                _finish(null, "Unsupported URL: " + url);
                return;
            }
            if (uri.IsFile)
            {
                try
                {
                    _finish(File.ReadAllBytes(uri.LocalPath), null);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    _finish(null, "Cannot read " + uri.LocalPath + ": " + e.Message);
                }
                return;
            }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                _finish(null, "Unsupported URL: " + url);
                return;
            }
            Task.Run(() => _get(uri));
        }

        async Task _get(Uri _uri)
        {
            try
            {
                using (HttpResponseMessage res = await _g_hcClient.GetAsync(_uri, _m_ctsCancel.Token))
                {
                    byte[] body = await res.Content.ReadAsByteArrayAsync(_m_ctsCancel.Token);
                    _finish(body, res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase);
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is IOException)
            {
                _finish(null, e.Message);
            }
        }

        void _finish(byte[] _bytes, string _error)
        {
            _m_aBytes = _bytes ?? new byte[0];
            _m_sError = _error;
            _m_bDone = true;
        }

        public override bool keepWaiting { get { return !_m_bDone; } }

        // null while loading and when it succeeded.
        public string error { get { return _m_bDone ? _m_sError : null; } }

        public byte[] bytes { get { return _m_bDone ? _m_aBytes : new byte[0]; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Texture2D texture
        {
            get
            {
                if (!_m_bDone)
                    return null;
                // This stub builds the texture once and returns that same one on every later read;
                // Unity's WWW allocates a new Texture2D on each read of texture.
                if (null == _m_tTexture)
                {
                    int w, h;
                    if (!_imageSize(_m_aBytes, out w, out h))
                        w = h = 8;
                    _m_tTexture = new Texture2D(w, h);
                }
                return _m_tTexture;
            }
        }

        public void Dispose()
        {
            _m_ctsCancel.Cancel();
        }

        // The width and height in a PNG or JPEG header.
        static bool _imageSize(byte[] _b, out int _w, out int _h)
        {
            _w = _h = 0;
            if (_b.Length >= 24 && _b[0] == 0x89 && _b[1] == 'P' && _b[2] == 'N' && _b[3] == 'G')
            {
                _w = _b[16] << 24 | _b[17] << 16 | _b[18] << 8 | _b[19];
                _h = _b[20] << 24 | _b[21] << 16 | _b[22] << 8 | _b[23];
                return _w > 0 && _h > 0;
            }
            if (_b.Length >= 4 && _b[0] == 0xFF && _b[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < _b.Length)
                {
                    if (_b[i] != 0xFF)
                        return false;
                    int marker = _b[i + 1];
                    int len = _b[i + 2] << 8 | _b[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        _h = _b[i + 5] << 8 | _b[i + 6];
                        _w = _b[i + 7] << 8 | _b[i + 8];
                        return _w > 0 && _h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
