using System.Collections.Generic;

/// <summary>
/// A condition that holds when a value of the actor is one of a list of ids. Text: id:id... (or
/// id$id).
/// </summary>
public abstract class _AWCGIdListSingleCondition : _AWCGBasicSingleCondition
{
    protected List<long> _m_lIdList;

    /// <summary>
    /// A bad id is logged (naming the id _idName) and gives null.
    /// </summary>
    protected static T _read<T>(T t_info, string _str, string _idName) where T : _AWCGIdListSingleCondition
    {
        t_info._m_lIdList = WCGIdListReader.read(_str, "条件配置错误 - " + t_info.conditionType + " example: enum:" + _idName + ":" + _idName + "... Error Str: ");
        return null == t_info._m_lIdList ? null : t_info;
    }
}
