/*
 * Mail template record keyed by mail_id, with title, content, icon, an optional reward and a
 * lifetime.
 */
using System;

[Serializable]
public class WCGEmailRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get { return mail_id; }
    }

    public long mail_id;            // 邮件ID

    public string title;     // 标题
	
    public string content;      // 邮件内容或模板
	
    public WCGGSpriteIndex icon;       // 邮件图标id

	public long reward_id;      // 奖励id 可以为0

	public long exist_time;     // 存留时间
}
