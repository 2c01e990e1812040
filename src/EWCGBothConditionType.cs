/// <summary>
/// Condition kinds used by both sides; NONE is 0.
/// </summary>
public enum EWCGBothConditionType
{
    NONE,
    P_COMP,
    V_COMP,
    A_COND,
    BUF_INS_STK,
    BUF_INS_T_STK,
    BELONG,
    RELATION,
    V_RNG_S,
    S_COMP,
    S_RNG,
    BUF_INS_STK_S,
    CONDITION       // 条件组(子条件组合), 不是具体条件
}
