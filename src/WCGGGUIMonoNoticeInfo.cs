/*
 * Notice body with a title, a text block and an image block, each block under its own container
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoNoticeInfo : _AALBasicUIWndMono
{
    //标题
    public Text txtTitle;

    //文字内容
    public GameObject textContentGo;

    public Text txtContent;

    //图片内容
    public RawImage imageContent;

    //图片的包含对象
    public GameObject imageContentGo;
}
