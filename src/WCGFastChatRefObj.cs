/*
 * Quick chat record keyed by id, holding a phrase or template and a sprite icon.
 */
using System;

[Serializable]
public class WCGFastChatRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get { return id; }
    }

    public long id;       // 快捷聊天ID
	public string chatText;  // 聊天内容或者短语模板
	public WCGGSpriteIndex spriteIndex;  // 图标
}
