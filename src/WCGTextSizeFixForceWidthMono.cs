/*
 * Sets followRectTrans to a fixed width, and to the text's preferred height plus additionHeight,
 * whenever textObj's text changes. Awake and Update compare the text with a cached copy. On a
 * change they queue fixTransformSize through ALMonoTaskMgr for the next frame instead of resizing
 * at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGTextSizeFixForceWidthMono : MonoBehaviour
{
    public Text textObj;
    public RectTransform followRectTrans;
    public float forceWidth = 0f;
    public float additionHeight = 0f;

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
        if(null != textObj && !string.Equals(textObj.text, _m_sTxtStr))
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

        followRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, forceWidth);
        // Example: forceWidth 300, preferred height 48 and additionHeight 12 give a 300 by 60
        // rect.
        followRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, textObj.preferredHeight + additionHeight);
    }
}
