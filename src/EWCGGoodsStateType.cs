using UnityEngine;

/// <summary>
/// Shop item tags, numbered by position: NONE 0 up to DOUBLE 7. Inserting a tag renumbers every tag
/// after it.
/// </summary>
public enum EWCGGoodsStateType
{
    NONE=0,            //无
    NEW,         //新品
    HOT,            //热销
    RECOMMEND,          //推荐
    TIMELIMIT,       //限时
    PREFERENCE,      //特惠
    SUPERVALUE,      //超值
    DOUBLE,             //加倍
}
