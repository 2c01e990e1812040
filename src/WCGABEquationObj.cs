/*
 * Turns formula configuration text into objects. WCGABVariableGroupObj.readVariableGroup splits an
 * expression on brackets and the operators + - * | > <, and builds a tree whose leaves each hold a
 * WCGABVariableObj and whose nodes each carry the operator written before them. A WCGABVariableObj
 * keeps only a type name and the raw text after its first '@'. It parses that text into a typed
 * _AWCGBasicABVariableObj subclass the first time variableInfo is read, using the type-to-parser
 * switch in _AWCGBasicABVariableObj.readVariable. Each subclass handles bad text its own way: some
 * log and return null, others throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// 界仪 计算公式 目前再用: 小队技能计算战力
/// </summary>
[Serializable]
public class WCGABVariableObj
{
    /// <summary>
    /// Chooses which parser variableInfo will use; set by readVariable or by serialized data.
    /// </summary>
    public EWCGABVariableType variableType;
    /// <summary>
    /// Raw text after the type prefix, e.g. "3" for "NUM@3". It is emptied after the first
    /// variableInfo read, so the text cannot be parsed a second time.
    /// </summary>
    public string infoStr;

    /// <summary>
    /// Marks the lazy parse as done. NonSerialized, so a freshly deserialized object starts false
    /// and parses again.
    /// </summary>
    [NonSerialized]
    bool _m_bInit;

    /// <summary>
    /// Cached parse result; stays null when parsing failed.
    /// </summary>
    [NonSerialized]
    _AWCGBasicABVariableObj _m_cVariableInfo;
    public _AWCGBasicABVariableObj variableInfo
    {
        get
        {
            // _m_bInit is set before the parse. If the parser throws (for example float.Parse on
            // bad NUM text), the exception reaches this caller once, and every later read returns
            // null with no retry.
            if (!_m_bInit)
            {
                _m_bInit = true;
                _m_cVariableInfo = _AWCGBasicABVariableObj.readVariable(variableType, infoStr);
                if (null == _m_cVariableInfo)
                    Debug.LogError("计算公式数据读取失败:" + variableType + ":" + infoStr);

                // Reached after any parse that returns, whether it gave null or an object.
                infoStr = string.Empty;
            }
            return _m_cVariableInfo;
        }
    }

    public static WCGABVariableObj readVariable(string _str)
    {
        // enum:id
        int idxType = _str.IndexOf(_sep_TypeValueSplit);
        // -1 (no '@') and 0 (empty type name) both count as a malformed token.
        if (0 >= idxType)
            return null;
        string typeStr = _str.Substring(0, idxType);
        EWCGABVariableType variableType =
            (EWCGABVariableType)Enum.Parse(typeof(EWCGABVariableType), typeStr, true);
        string infoStr = _str.Substring(idxType + 1);

        // NONE is rejected only after Enum.Parse, so "NONE@x" also yields null.
        if (EWCGABVariableType.NONE == variableType)
            return null;

        WCGABVariableObj variableObj = new WCGABVariableObj();
        variableObj.variableType = variableType;
        variableObj.infoStr = infoStr;


        return variableObj;
    }

    /// <summary>
    /// Parses each part like readVariable. One malformed or NONE part makes the whole call return
    /// null, dropping the parts already parsed, and an unknown type name throws.
    /// </summary>
    public static List<WCGABVariableObj> readVariablList(string _str)
    {
        List<WCGABVariableObj> recObjs = new List<WCGABVariableObj>();

        string[] variableArr = _str.Split(_sep_ObjSplit);
        foreach (string variable in variableArr)
        {
            // enum:id
            int idxType = variable.IndexOf(_sep_TypeValueSplit);
            if (0 >= idxType)
                return null;
            string variableTypeStr = variable.Substring(0, idxType);
            EWCGABVariableType variableType =
                (EWCGABVariableType)Enum.Parse(typeof(EWCGABVariableType), variableTypeStr, true);
            string variableInfoStr = variable.Substring(idxType + 1);

            if (EWCGABVariableType.NONE == variableType)
                return null;

            WCGABVariableObj variableObj = new WCGABVariableObj();
            variableObj.variableType = variableType;
            variableObj.infoStr = variableInfoStr;

            recObjs.Add(variableObj);
        }

        return recObjs;
    }

    /// <summary>
    /// Separator between tokens in readVariablList.
    /// </summary>
    static char _sep_ObjSplit = '*';
    /// <summary>
    /// Separator between type name and info text; only its first occurrence in a token counts.
    /// </summary>
    static char _sep_TypeValueSplit = '@';
}
/// <summary>
/// 界仪 计算父类
/// </summary>
public abstract class _AWCGBasicABVariableObj
{
    /// <summary>
    /// Hands the raw info text to the parser for the given type. NONE and any type without a case
    /// give null, which WCGABVariableObj.variableInfo logs.
    /// </summary>
    public static _AWCGBasicABVariableObj readVariable(EWCGABVariableType _variableType, string _infoStr)
    {
        switch (_variableType)
        {
            case EWCGABVariableType.NONE:
                break;
            case EWCGABVariableType.NUM:
                return WCGABVariableNum.readVariable(_infoStr);
            case EWCGABVariableType.RND:
                return WCGABVariableRnd.readVariable(_infoStr);
            case EWCGABVariableType.AB_VALUE:
                return WCGABVariableABValue.readVariable(_infoStr);
            case EWCGABVariableType.POS_CS_C:
                return WCGABVariablePosCSCount.readVariable(_infoStr);
            case EWCGABVariableType.TS_COST:
                return WCGABVariableTeamSkillCost.readVariable(_infoStr);
        }
        return null;
    }

    /// <summary>
    /// Each subclass returns its own fixed enum value here.
    /// </summary>
    public abstract EWCGABVariableType variableType { get; }
}
/// <summary>
/// 纯数字
/// </summary>
public class WCGABVariableNum : _AWCGBasicABVariableObj
{
    public float Value { get { return _m_value; } }

    /// <summary>
    /// float.Parse with no catch, so bad text throws out through variableInfo.
    /// </summary>
    public static WCGABVariableNum readVariable(string _str)
    {
        return new WCGABVariableNum()
        {
            _m_value = float.Parse(_str),
        };
    }

    public override EWCGABVariableType variableType
    {
        get
        {
            return EWCGABVariableType.NUM;
        }
    }

    /// <summary>
    /// Protected, so outside code gets instances through readVariable.
    /// </summary>
    protected WCGABVariableNum()
    {
        _m_value = 0;
    }

    float _m_value;
}
/// <summary>
/// 一个随机范围值
/// </summary>
public class WCGABVariableRnd : _AWCGBasicABVariableObj
{
    public int maxValue { get { return _m_iMaxValue; } }

    /// <summary>
    /// int.Parse with no catch, so bad text throws out through variableInfo.
    /// </summary>
    public static WCGABVariableRnd readVariable(string _str)
    {
        return new WCGABVariableRnd()
        {
            _m_iMaxValue = int.Parse(_str),
        };
    }

    public override EWCGABVariableType variableType
    {
        get
        {
            return EWCGABVariableType.RND;
        }
    }

    protected WCGABVariableRnd()
    {
        _m_iMaxValue = 0;
    }

    int _m_iMaxValue;
}
/// <summary>
/// AB 的高级变量
/// </summary>
public class WCGABVariableABValue : _AWCGBasicABVariableObj
{
    public int index { get { return _m_iIndex; } }

    /// <summary>
    /// Unlike NUM and RND, bad text here is caught: it is logged and null is returned.
    /// </summary>
    public static WCGABVariableABValue readVariable(string _str)
    {
        WCGABVariableABValue abVariable = new WCGABVariableABValue();

        try
        {
            abVariable._m_iIndex = int.Parse(_str);
            return abVariable;
        }
        catch (Exception)
        {
            Debug.LogError("AB高级公式配置错误 - AB_VALUE"
                + " example: enum:index Error Str: " + _str);
            return null;
        }
    }

    public override EWCGABVariableType variableType
    {
        get
        {
            return EWCGABVariableType.AB_VALUE;
        }
    }

    protected WCGABVariableABValue()
    {
        _m_iIndex = 0;
    }

    int _m_iIndex;
}
/// <summary>
/// 统计位置满足某条件的个数
/// </summary>
public class WCGABVariablePosCSCount : _AWCGBasicABVariableObj
{
    //获取坐标
    public WCGABVariableGroupObj PosX { get { return _m_posX; } }
    /// <summary>
    /// PosX and PosZ are full expression groups, so each can hold operators and nested brackets.
    /// </summary>
    public WCGABVariableGroupObj PosZ { get { return _m_posZ; } }
    //格子距离
    public int Distance { get { return _m_distance; } }
    //关系类型
    public int RelationType { get { return _m_relationType; } }
    //筛选对象的条件组
    public WCGSingleConditionGroupObj Condition { get { return _m_singleCondition; } }

    /// <summary>
    /// Filled only by readVariable; stays null when the instance comes from the public constructor.
    /// </summary>
    private WCGABVariableGroupObj _m_posX;
    private WCGABVariableGroupObj _m_posZ;
    private int _m_distance;
    private int _m_relationType;
    private WCGSingleConditionGroupObj _m_singleCondition;

    public WCGABVariablePosCSCount() { }

    public override EWCGABVariableType variableType
    {
        get
        {
            return EWCGABVariableType.POS_CS_C;
        }
    }

    public static WCGABVariablePosCSCount readVariable(string _str)
    {
        WCGABVariablePosCSCount _abVariable = new WCGABVariablePosCSCount();

        try
        {
            string errHeader = "WCGABVariablePosCSCount readVariable error.";

            //X ()
            string posXvariableStr = readVarInBracket(_str, out _str);
            _abVariable._m_posX = WCGABVariableGroupObj.readVariableGroup(posXvariableStr, errHeader);

            //Z ()
            string posZvariableStr = readVarInBracket(_str, out _str);
            _abVariable._m_posZ = WCGABVariableGroupObj.readVariableGroup(posZvariableStr, errHeader);

            //距离
            int idx = _str.IndexOf('@');
            // If no '@' is left, IndexOf gives -1, Substring throws, and the catch below logs and
            // rethrows.
            _abVariable._m_distance = Int32.Parse(_str.Substring(0, idx));
            _str = _str.Substring(idx + 1);

            //关系
            idx = _str.IndexOf('@');
            EWCGRelationType relationType = (EWCGRelationType)Enum.Parse(typeof(EWCGRelationType), _str.Substring(0, idx), true);
            // Stored as a one-bit mask rather than the enum value, e.g. an enum value of 3 becomes
            // 1 << 3 = 8, so it can be tested against a mask with bitwise AND.
            _abVariable._m_relationType = (1 << ((int)relationType));
            _str = _str.Substring(idx + 1);

            //筛选条件
            _abVariable._m_singleCondition = WCGSingleConditionGroupObj.readConditionGroupList(_str, errHeader);

            return _abVariable;
        }
        catch (Exception _e)
        {
            Debug.LogException(_e);
            throw;
        }
    }

    /// <summary>
    /// Returns the text inside the leading bracket pair. Through _subStr it also returns what
    /// follows the closing bracket, with one more character dropped. Depth counting lets nested
    /// pairs through: "((a)b)xrest" returns "(a)b" and sets _subStr to "rest".
    /// </summary>
    private static string readVarInBracket(string _str, out string _subStr)
    {
        // The bracket characters come from WCGABConditionGroupObj, not from WCGABVariableGroupObj.
        // An empty string throws here on _str[0].
        if (_str[0] != WCGABConditionGroupObj._g_bracket_b)
        {
            throw new Exception("readVarInBracket: _str is excepted begin with bracket.");
        }
        int indexCount = 0;
        int index = 0;
        for (int i = 0; i < _str.Length; i++)
        {
            if (_str[i] == WCGABConditionGroupObj._g_bracket_b)
            {
                indexCount++;
            }
            if (_str[i] == WCGABConditionGroupObj._g_bracket_e)
            {
                indexCount--;
            }
            if (indexCount == 0)
            {
                index = i;
                break;
            }
        }
        // index stays 0 only when the brackets never balance, because the first character already
        // raised the depth to 1.
        if (index == 0)
        {
            throw new Exception("readVarInBracket: _str is excepted to be indexed of bracket.");
        }

        string subStr = _str.Substring(1, index - 1);
        // At least one character must follow the closing bracket; a pair ending at the last
        // character makes Substring throw.
        _subStr = _str.Substring(index + 2);
        return subStr;
    }
}

/// <summary>
/// 计算 小队技能 耗费某种类型资源的最大量
/// </summary>
public class WCGABVariableTeamSkillCost : _AWCGBasicABVariableObj
{
    public EWCGResouceType ResouceType { get { return _m_resourceType; } }
    public long TeamSkillID { get { return _m_teamSkill; } }

    private EWCGResouceType _m_resourceType;
    private long _m_teamSkill;

    public WCGABVariableTeamSkillCost() { }

    public override EWCGABVariableType variableType
    {
        get
        {
            return EWCGABVariableType.TS_COST;
        }
    }

    /// <summary>
    /// Parses "teamSkillId@resourceType", e.g. "1001@typeName"; parts after a second '@' are
    /// ignored. A missing second part, a bad number or an unknown enum name throws, and the
    /// exception is written to the console and rethrown.
    /// </summary>
    public static WCGABVariableTeamSkillCost readVariable(string _str)
    {
        WCGABVariableTeamSkillCost _abVariable = new WCGABVariableTeamSkillCost();

        try
        {
            string[] result = _str.Split('@');
            _abVariable._m_teamSkill = long.Parse(result[0]);
            _abVariable._m_resourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), result[1], true);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }

        return _abVariable;
    }
}

/// <summary>
/// 变量的 当前状态组
/// </summary>
[Serializable]
public class WCGABVariableGroupObj
{
    /// <summary>
    /// Brackets mark a sub-expression in readVariableGroup; readVarInBracket uses the ones on
    /// WCGABConditionGroupObj instead.
    /// </summary>
    public static char _g_bracket_b = '(';	//左括弧
    public static char _g_bracket_e = ')';  //右括弧
    /// <summary>
    /// Every character that ends a variable token. '|' maps to DIV, and '&gt;' and '&lt;' map to
    /// MAX and MIN in readVariableGroup.
    /// </summary>
    private static char[] _g_arrTotalSplitArr = new char[] {
        _g_bracket_b,
        _g_bracket_e,
        '+',	//加
        '-',	//减
        '*',	//乘
        '|',	//除
        '>',	//取大
        '<',	//取小
    };

    /// <summary>
    /// Only the brackets, so _readStringToEnd can find the matching pair while skipping operators.
    /// </summary>
    private static char[] _g_arrContainArr = new char[]{
        _g_bracket_b,
        _g_bracket_e,
    };

    /// <summary>
    /// Set on leaf nodes; stays null on the root and on bracketed sub-groups.
    /// </summary>
    public WCGABVariableObj variableObj;//变量
    /// <summary>
    /// Operands in written order, filled on the root and on bracketed groups.
    /// </summary>
    public List<WCGABVariableGroupObj> childGroupList;//子条件
    /// <summary>
    /// Operator written just before this node in the text. The first operand keeps the default of a
    /// new object unless the text starts with an operator.
    /// </summary>
    public EWCGABVariableCalType calType;//运算关系

    protected WCGABVariableGroupObj()
    {
        variableObj = null;
        childGroupList = new List<WCGABVariableGroupObj>();
    }

    /// <summary>
    /// True for a leaf with a real type, or for any group with children. A leaf whose readVariable
    /// returned null counts as empty.
    /// </summary>
    public bool hasVariable()
    {
        if (variableObj != null && variableObj.variableType != EWCGABVariableType.NONE)
        {
            return true;
        }
        else if (childGroupList != null && childGroupList.Count > 0)
        {
            return true;
        }

        return false;
    }

    //查找
    public static WCGABVariableGroupObj readVariableGroup(string _str, string _errHeader)
    {
        // Starts at index 0 and depth 1; returns null for null or empty text.
        return readVariableGroup(_str, 0, 1, _errHeader);
    }

    /// <summary>
    /// Scans left to right with IndexOfAny. _tmpGroup is the pending operand: an operator only sets
    /// its calType, and once its variable text is read it is added to recGroup and replaced. A
    /// bracket at the start of a token is a sub-expression parsed recursively; a bracket after
    /// token text belongs to the variable's own info. Trace "NUM@2+NUM@3*(RND@5-NUM@1)": the
    /// children are NUM@2, NUM@3 with ADD, and a group with MUL holding RND@5 and NUM@1 with SUB.
    /// No operator precedence is applied here.
    /// </summary>
    public static WCGABVariableGroupObj readVariableGroup(string _str, int _startIdx, int _depth, string _err)
    {
        // Depth over 5 is only reported; parsing goes on.
        if (_depth > 5)
        {
            Debug.LogError(_err);
            Debug.LogError(" Notice!!! Single Variable depth more than 5!!! conditionStr: " +
                           _str + " depth: " + _depth);
        }

        // Also ends recursion on an empty bracket pair "()", whose sub-group is then skipped.
        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }
        int idx = _startIdx;

        // recGroup is the node returned. _tmpGroup gathers the operator and variable for the next
        // operand.
        WCGABVariableGroupObj recGroup = new WCGABVariableGroupObj();
        WCGABVariableGroupObj _tmpGroup = new WCGABVariableGroupObj();

        int conditionStrEndIdx;
        do
        {
            conditionStrEndIdx = _str.IndexOfAny(_g_arrTotalSplitArr, idx);

            // The token starts with a delimiter: a sub-expression bracket, a stray ')', or an
            // operator.
            if (conditionStrEndIdx == idx)
            {
                char legworkTag = _str[conditionStrEndIdx];
                //allow this.
                if (legworkTag == _g_bracket_b)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Returns the index of the matching ')', or -1 when there is none, after
                    // copying the inside without the outer brackets.
                    conditionStrEndIdx = _readStringToEnd(_str, conditionStrEndIdx, strBuilder, _err);
                    WCGABVariableGroupObj _sonConditionGroup = readVariableGroup(strBuilder.ToString(), 0, _depth + 1, _err);
                    if (_sonConditionGroup!=null)
                    {
                        // The pending operator moves onto the sub-group and is cleared, so the
                        // next operand starts without one.
                        _sonConditionGroup.calType = _tmpGroup.calType;
                        _tmpGroup.calType = EWCGABVariableCalType.NONE;
                        recGroup.childGroupList.Add(_sonConditionGroup);
                    }

                    // Unmatched '(': parsing stops, keeping whatever the sub-group parsed from the
                    // rest of the string.
                    if (conditionStrEndIdx == -1)
                    {
                        break;
                    }
                }
                else if (legworkTag == _g_bracket_e)
                {
                    // A stray ')' is logged and skipped.
                    Debug.LogError(_err);
                    Debug.LogError("Read Single Variable Err: " + _str + " there is a ex ')' !");
                }
                else
                {
                    if (legworkTag == '+')
                    {
                        // Two operators in a row, such as "+-", are logged; the later one wins.
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.ADD;
                    }
                    else if (legworkTag == '-')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.SUB;
                    }
                    else if (legworkTag == '*')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MUL;
                    }
                    else if (legworkTag == '|')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.DIV;
                    }
                    else if (legworkTag == '>')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MAX;
                    }
                    else if (legworkTag == '<')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MIN;
                    }
                }
                // Continue just past the delimiter.
                idx = conditionStrEndIdx + 1;
            }
            else if (conditionStrEndIdx != -1)
            {

                // Token text runs up to the delimiter, e.g. "NUM@3" in "NUM@3*(...)".
                StringBuilder strBuilder = new StringBuilder(_str.Substring(idx, conditionStrEndIdx - idx), 128);

                char legworkTag = _str[conditionStrEndIdx];

                // Brackets after token text belong to the variable (such as POS_CS_C's "(X)@(Z)").
                // Bracketed parts and the text between them keep being appended until an operator
                // or the end.
                while (conditionStrEndIdx != -1 && (legworkTag != '+'
                    && legworkTag != '-' && legworkTag != '*' && legworkTag != '|'
                    && legworkTag != '>' && legworkTag != '<'))
                {
                    if (legworkTag == _g_bracket_b)
                    {
                        // _readStringToEnd drops the outer brackets, so they are put back around
                        // the copied inside.
                        strBuilder.Append(_g_bracket_b);
                        conditionStrEndIdx = _readStringToEnd(_str, conditionStrEndIdx, strBuilder, _err);
                        strBuilder.Append(_g_bracket_e);
                        // Unmatched bracket: the text so far becomes the variable, and the outer
                        // loop ends on -1.
                        if (conditionStrEndIdx == -1)
                        {
                            break;
                        }
                        idx = conditionStrEndIdx + 1;
                        conditionStrEndIdx = _str.IndexOfAny(_g_arrTotalSplitArr, idx);
                        if (conditionStrEndIdx == -1)
                        {
                            strBuilder.Append(_str.Substring(idx));
                        }
                        else
                        {
                            strBuilder.Append(_str.Substring(idx, conditionStrEndIdx - idx));
                        }
                    }
                    else if (legworkTag == _g_bracket_e)
                    {
                        // A stray ')' inside a token is logged and left out of the text.
                        Debug.LogError(_err + "Read variable Err: " + _str + " there is a ex ')' !");
                        idx = conditionStrEndIdx + 1;
                        conditionStrEndIdx = _str.IndexOfAny(_g_arrTotalSplitArr, idx);
                        if (conditionStrEndIdx == -1)
                        {
                            strBuilder.Append(_str.Substring(idx));
                        }
                        else
                        {
                            strBuilder.Append(_str.Substring(idx, conditionStrEndIdx - idx));
                        }
                    }

                    // Refreshes legworkTag so the while test sees the next delimiter.
                    if (conditionStrEndIdx != -1)
                    {
                        legworkTag = _str[conditionStrEndIdx];
                    }
                }

                // A parse failure gives a null variableObj, but the node is still added.
                _tmpGroup.variableObj = WCGABVariableObj.readVariable(strBuilder.ToString());
                recGroup.childGroupList.Add(_tmpGroup);

                // Fresh pending operand for the next token.
                _tmpGroup = new WCGABVariableGroupObj();

                //可能到达了末尾处
                if (conditionStrEndIdx != -1)
                {
                    // The operator that ended this token becomes the next operand's calType.
                    if (legworkTag == '+')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.ADD;
                    }
                    else if (legworkTag == '-')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.SUB;
                    }
                    else if (legworkTag == '*')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MUL;
                    }
                    else if (legworkTag == '|')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.DIV;
                    }
                    else if (legworkTag == '>')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MAX;
                    }
                    else if (legworkTag == '<')
                    {
                        if (_tmpGroup.calType != EWCGABVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _tmpGroup.calType = EWCGABVariableCalType.MIN;
                    }
                }

                // On -1 this gives 0, but the loop test stops on -1 first.
                idx = conditionStrEndIdx + 1;
            }
            else
            {
                //末尾处
                StringBuilder strBuilder = new StringBuilder(_str.Substring(idx), 128);

                // Last token, with no delimiter after it.
                _tmpGroup.variableObj = WCGABVariableObj.readVariable(strBuilder.ToString());
                recGroup.childGroupList.Add(_tmpGroup);

                _tmpGroup = new WCGABVariableGroupObj();
            }
        } while (conditionStrEndIdx != -1 && idx < _str.Length);

        // The loop also stops when a trailing operator leaves idx at the end, so "NUM@1+" gives
        // one child and drops the dangling operator.
        return recGroup;
    }

    /// <summary>
    /// Given the index of an opening bracket, appends everything up to its matching closing
    /// bracket, keeping inner brackets but not the outer pair, and returns that closing index.
    /// "(a+(b)c)" from 0 appends "a+(b)c" and returns 7. With no match, it logs, appends the rest
    /// of the string and returns -1.
    /// </summary>
    protected static int _readStringToEnd(string _str, int _startIndex, StringBuilder _recBuilder, string _err)
    {

        //寻找到另一个 与之 对应的 括号
        //  += ( a + b * (c-d)
        int pairCount = 1;
        // lastIdx is the last bracket found; each pass searches just past it.
        int lastIdx = _startIndex;

        char lastFindChar = '\0';
        while (true)
        {
            _startIndex = lastIdx + 1;
            lastIdx = _str.IndexOfAny(_g_arrContainArr, _startIndex);

            if (lastIdx == -1)
            {
                Debug.LogError(_err);
                Debug.LogError("Read Single Variable Err: " + _str + " there is no ')' to be fixed!");
                _recBuilder.Append(_str, _startIndex, _str.Length - _startIndex);
                return -1;
            }

            // The bracket found on the previous pass is appended only now. This leaves out the
            // opening bracket (no previous pass) and the final closing one (the loop ends first).
            if (lastFindChar != '\0')
            {
                _recBuilder.Append(lastFindChar);
            }
            _recBuilder.Append(_str.Substring(_startIndex, lastIdx - _startIndex));

            lastFindChar = _str[lastIdx];

            if (lastFindChar == _g_bracket_e)
            {
                pairCount--;
            }
            else
            {
                pairCount++;
            }
            // pairCount reaches 0 at the bracket that closes the starting one.
            if (pairCount <= 0)
            {
                break;
            }
        }

        return lastIdx;

    }
}
