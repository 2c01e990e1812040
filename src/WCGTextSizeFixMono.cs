/*
 * Sets followRectTrans to textObj's preferred width and height plus additionSize, with the resize
 * queued for the next frame through ALMonoTaskMgr. Awake checks the text once. Update checks again
 * each frame only when is_need_update_per_frame is set; otherwise later text changes cause no
 * resize.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGTextSizeFixMono : MonoBehaviour
{
    public Text textObj;
    public RectTransform followRectTrans;
    public Vector2 additionSize;

    public bool is_need_update_per_frame = false;

    /// <summary>
    /// Starts empty, so an empty initial text schedules no resize.
    /// </summary>
    private string _m_sTxtStr = string.Empty;

    void Awake()
    {
        if (null != textObj && !string.Equals(textObj.text, _m_sTxtStr))
        {
            _m_sTxtStr = textObj.text;

            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(fixTransformSize));
        }
    }

    void Update()
    {
        if(is_need_update_per_frame && null != textObj && !string.Equals(textObj.text, _m_sTxtStr))
        {
            _m_sTxtStr = textObj.text;

            ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(fixTransformSize));
        }
    }

    public void fixTransformSize()
    {
        if (null == textObj || null == followRectTrans)
        {
            return;
        }

        // Example: a preferred size of 120 by 30 with additionSize (16, 8) gives 136 by 38.
        followRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, textObj.preferredWidth + additionSize.x);
        followRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, textObj.preferredHeight + additionSize.y);
    }
}
