// Stand-in for UniWebView: a component showing a web page over its canvas. Nothing is drawn and no
// page is fetched here: the view keeps the URL it was told to load (Url), and the URL schemes
// whose links it hands to the game instead of following them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    // The page loaded when the view starts, and again by the game's "play" button.
    public string urlOnStart;

    private string _m_sUrl = string.Empty;
    private readonly List<string> _m_lUrlSchemes = new List<string>();

    // The page the view shows.
    public string Url
    {
        get { return _m_sUrl; }
    }

    private void Awake()
    {
        _onSubAwake();
    }

    // What a view of the game does when it wakes up.
    public virtual void _onSubAwake()
    {
    }

    // The canvas the page is shown over: the one the view is in.
    public virtual Canvas _getCanvas()
    {
        return GetComponentInParent<Canvas>();
    }

    // Loads _url; unless _skipEncoding, characters a URL can't hold are percent-encoded first.
    public void Load(string _url, bool _skipEncoding)
    {
        if (string.IsNullOrEmpty(_url))
        {
            return;
        }
        Uri uri;
        if (!_skipEncoding && Uri.TryCreate(_url, UriKind.Absolute, out uri))
        {
            _url = uri.AbsoluteUri;
        }
        _m_sUrl = _url;
    }

    public void Reload()
    {
        Load(_m_sUrl, true);
    }

    // Links of this scheme ("myapp" for myapp://...) go to the game instead of being followed.
    public void AddUrlScheme(string _scheme)
    {
        if (!string.IsNullOrEmpty(_scheme) && !_m_lUrlSchemes.Contains(_scheme))
        {
            _m_lUrlSchemes.Add(_scheme);
        }
    }
}
