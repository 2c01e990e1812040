/*
 * Shows one notice in a sub-window. The subject goes to the title label, and the content is either
 * text in a label or an image downloaded with Unity's WWW in a coroutine on the mono. Only the
 * latest request is kept in www, so a download that finishes after being superseded is dropped. A
 * loaded texture replaces and destroys the previous one, and discard disposes any pending request
 * and destroys the shown texture.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GarvaFen;

/*
 * Desc: Notice Information
 * 
 * */

public class WCGGGUIWndNoticeInfo : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNoticeInfo>
{
    /// <summary>
    /// Latest image request; the coroutine compares against it to detect that a newer request has
    /// replaced it.
    /// </summary>
    WWW www;

    public WCGGGUIWndNoticeInfo(WCGGGUIMonoNoticeInfo _wnd) : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
        if (www != null)
        {
            www.Dispose();
        }
        www = null;
        if (wnd.imageContent.texture != null)
        {
            // The downloaded texture is destroyed explicitly and the reference cleared so the
            // image shows nothing.
            Object.Destroy(wnd.imageContent.texture);
            wnd.imageContent.texture = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    public void setNoticeSubject(string _subject)
    {
        if (_subject == null)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtTitle, _subject);
    }

    //set notice content (text or image)
    public void setNoticeContent(NoticeSubContent _subContent)
    {
        if(_subContent == null)
        {
            return;
        }
        if(_subContent.contentType == EWCGNoticeContentType.TEXT)
        {
            ALUGUICommon.setGameObjEnable(wnd.textContentGo,true);
            ALUGUICommon.setGameObjEnable(wnd.imageContentGo, false); 
            ALUGUICommon.setLabelTxt(wnd.txtContent,_subContent.content);
        }
        else if(_subContent.contentType == EWCGNoticeContentType.IMAGE)
        {
            ALUGUICommon.setGameObjEnable(wnd.textContentGo, false);
            ALUGUICommon.setGameObjEnable(wnd.imageContentGo,true);
            // The coroutine runs on the mono because this wrapper class is not a MonoBehaviour;
            // other content types change nothing.
            wnd.StartCoroutine(_loadNoticePicture(_subContent.content));
        }
    }

    //load notice picture from url
    IEnumerator _loadNoticePicture(string _url)
    {
        // Any earlier request is disposed before the new one is stored.
        if (www != null)
        {
            www.Dispose();
        }
        WWW request = new WWW(_url);
        www = request;
        yield return request;
        // A superseded or failed request stops here, leaving the previous image shown.
        if (www != request || !string.IsNullOrEmpty(request.error))
            yield break;
        Texture2D tex = request.texture;
        if (tex != null)
        {
            if (wnd.imageContent.texture != null)
            {
                // The old texture is destroyed before the swap, so only one downloaded texture is
                // held.
                Object.Destroy(wnd.imageContent.texture);
            }
            wnd.imageContent.texture = tex;
        }
    }

}
