using System.Collections.Generic;
using System.Net;
using System.Text;

/// <summary>
/// Synchronous GET to the PHP and SDK services, the parameters as the query string.
/// </summary>
public class WCGPHPAccessToolByHttpGet
{
    /// <summary>
    /// Waits this long (ms) for the reply.
    /// </summary>
    public const int DEFAULT_TIMEOUT = 10000;

    /// <summary>
    /// Gets _url with _parameters appended ("?k1=v1&amp;k2=v2", each value URL-encoded when
    /// _isUrlEncode) and returns the reply; the caller reads and closes its stream. A reply with an
    /// error status is returned as well; a failed connection throws.
    /// </summary>
    public HttpWebResponse CreateGetHttpResponse(string _url, IDictionary<string, string> _parameters, bool _isUrlEncode)
    {
        StringBuilder buffer = new StringBuilder(_url);
        if (null != _parameters && _parameters.Count > 0)
        {
            bool first = !_url.Contains("?");
            foreach (KeyValuePair<string, string> pair in _parameters)
            {
                buffer.Append(first ? '?' : '&');
                first = false;
                buffer.Append(pair.Key).Append('=');
                buffer.Append(_isUrlEncode ? WCGPHPAccessToolByURLCode.encode(pair.Value ?? string.Empty) : pair.Value);
            }
        }

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(buffer.ToString());
        request.Method = "GET";
        request.Timeout = DEFAULT_TIMEOUT;

        try
        {
            return (HttpWebResponse)request.GetResponse();
        }
        catch (WebException _e)
        {
            if (_e.Response is HttpWebResponse)
            {
                return (HttpWebResponse)_e.Response;
            }
            throw;
        }
    }
}
