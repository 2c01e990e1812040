using System.Collections.Generic;

/// <summary>
/// An AI trigger whose text is a list of ids (of effects, tutorials, audio): id:id... or id$id.
/// </summary>
public abstract class _AWCGIdListAITrigger : _AWCGBasicAITrigger
{
    protected List<long> _m_lIdList;

    /// <summary>
    /// Text with the type already taken off. A bad id is logged (naming the list _listName) and
    /// gives null.
    /// </summary>
    protected static T _read<T>(T t_info, string _str, string _listName) where T : _AWCGIdListAITrigger
    {
        t_info._m_lIdList = WCGIdListReader.read(_str, "ai 触发配置错误 - " + t_info.triggerType + " example: enum:" + _listName + " Error Str: ");
        return null == t_info._m_lIdList ? null : t_info;
    }
}
