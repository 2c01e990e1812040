/*
 * Parses a team-level formula string into a tree of WCGTeamVariableGroupObj nodes. Each
 * readVariableGroup call returns a host node whose childGroupList holds, left to right, either
 * leaf nodes wrapping a WCGTeamVariableObj read from operand text, or subgroups built by recursion
 * on a bracketed part. Each child's calType records the operator written before it: '+' ADD, '-'
 * SUB, '*' MUL, '|' DIV, '>' MAX and '<' MIN. _readStringToEnd matches brackets for the parser and
 * returns the index of the closing ')'. Format problems found here are logged and parsing goes on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 队伍级公式
/// </summary>
[Serializable]
public class WCGTeamVariableGroupObj
{
    #region public field self

    /// <summary>
    /// 该 oject 的公式
    /// </summary>
    public WCGTeamVariableObj variableObj;

    //对应的子物体们
    public List<WCGTeamVariableGroupObj> childGroupList;

    //本物体的计算类型
    public EWCGVariableCalType calType;

    #endregion

    #region constructor

    /// <summary>
    /// Protected, so nodes come from readVariableGroup or a subclass; the child list starts empty,
    /// not null.
    /// </summary>
    protected WCGTeamVariableGroupObj()
    {
        variableObj = null;
        childGroupList = new List<WCGTeamVariableGroupObj>();
    }

    #endregion

    public bool hasVariable()
    {
        // && binds tighter than ||, so this is true for a leaf whose formula type is not NONE, or
        // for any node with at least one child.
        return variableObj != null && variableObj.variableType != EWCGTeamVariableType.NONE ||
                (childGroupList != null && childGroupList.Count > 0);
    }

    /// <summary>
    /// 读取出公式. 支持 ( ), - , + , * , | , <,>
    /// 字符串含义： [关系符号]( [公式字符串] ) [关系符号]( [公式字符串] ) ...
    /// 其中 [关系符号] 可以是 空 (缺省为 [ + ] ) 或者 加号, 减号, 乘号, 除号.
    ///
    /// [公式字符串] 可以是 [公式字符串] + [公式字符串] 或者 (非法的公式串) 或者一个 WCGTeamVariableObj 的公式表达式字符串输出格式.
    /// </summary>
    public static WCGTeamVariableGroupObj readVariableGroup(string _str, string _errHeader)
    {
        // Starts at index 0 with depth 1.
        return readVariableGroup(_str, 0, 1, _errHeader);
    }

    /// <summary>
    /// Every character that ends operand text or opens a group.
    /// </summary>
    private static char[] _g_arrTotalSplitArr = new char[]
    {
        '(', ')', '+', '-', '*', '|', '<', '>'
    };

    /// <summary>
    /// Only the brackets; _readStringToEnd scans for these to track nesting.
    /// </summary>
    private static char[] _g_arrContainArr = new char[]
    {
        '(', ')'
    };
    public static WCGTeamVariableGroupObj readVariableGroup(string _str, int _startIdx, int _depth, string _err)
    {
        // Depth grows by one for each '(' that opens a subgroup; past 5 it logs but parsing still
        // continues.
        if (_depth > 5)
        {
            Debug.LogError(_err);
            Debug.LogError(" Notice!!! Single Variable depth more than 5!!! conditionStr: " + _str + " depth: " + _depth);
        }
        // Null or empty text returns null, so an empty "()" adds no child and the pending operator
        // stays for the next operand.
        if (string.IsNullOrEmpty(_str))
            return null;
        // _hostGroupObj is the node returned. _varGroupObj is the pending child: it collects the
        // operator before its operand and is replaced after each operand is added.
        var _hostGroupObj = new WCGTeamVariableGroupObj();
        var _varGroupObj = new WCGTeamVariableGroupObj();

        int _generalIndex = _startIdx;
        int _findIndex = -1;
        do
        {
            // Example "a+b*(c-d)": "a" is added with NONE and "+" sets ADD on the pending node.
            // Then "b" is added as ADD, "*" sets MUL, and "(c-d)" becomes a subgroup carrying MUL.
            // The result is three children in a flat list, with no operator precedence applied
            // here.
            _findIndex = _str.IndexOfAny(_g_arrTotalSplitArr, _generalIndex);

            // A delimiter at the current position means an operator or bracket with no operand
            // text in front of it.
            if (_findIndex == _generalIndex)
            {
                //分割符就是当前的符号. 单独处理
                char _curStopChar = _str[_findIndex];
                if (_curStopChar == '(')
                {
                    //读取直到下一个 ')'
                    StringBuilder _sb = new StringBuilder();
                    _findIndex = _readStringToEnd(_str, _findIndex, _sb, _err);
                    // The text inside the brackets is parsed from its own start, one level deeper.
                    WCGTeamVariableGroupObj _childGroup = readVariableGroup(_sb.ToString(), 0, _depth + 1, _err);
                    if (_childGroup != null)
                    {
                        // The subgroup takes the pending operator and the pending node goes back
                        // to NONE, so the next operand starts without one.
                        _childGroup.calType = _varGroupObj.calType;
                        _varGroupObj.calType = EWCGVariableCalType.NONE;
                        _hostGroupObj.childGroupList.Add(_childGroup);
                    }

                    // No matching ')' was found, so the inner text ran to the end and nothing is
                    // left to scan.
                    if (_findIndex == -1)
                    {
                        //错误格式,找不到对应的')'
                        break;
                    }
                }
                else if (_curStopChar == ')')
                {
                    // A ')' with no open '(' is logged and skipped.
                    Debug.LogError(_err);
                    Debug.LogError("Read Single Variable Err: " + _str + " there is a ex ')' !");
                }
                else if (_curStopChar == '+')
                {
                    // Two operators in a row, such as "a+-b", log an error, and the later operator
                    // replaces the earlier one.
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    _varGroupObj.calType = EWCGVariableCalType.ADD;
                }
                else if (_curStopChar == '-')
                {
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    _varGroupObj.calType = EWCGVariableCalType.SUB;
                }
                else if (_curStopChar == '*')
                {
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    _varGroupObj.calType = EWCGVariableCalType.MUL;
                }
                else if (_curStopChar == '|')
                {
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    // '|' selects division here.
                    _varGroupObj.calType = EWCGVariableCalType.DIV;
                }
                else if (_curStopChar == '>')
                {
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    // '>' and '<' select MAX and MIN, not comparisons.
                    _varGroupObj.calType = EWCGVariableCalType.MAX;
                }
                else if (_curStopChar == '<')
                {
                    if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                    {
                        Debug.LogError(_err);
                        Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                    }
                    _varGroupObj.calType = EWCGVariableCalType.MIN;
                }

                // Moves past the delimiter just handled.
                _generalIndex = _findIndex + 1;
            }
            else if (_findIndex != -1)
            {
                //分割符存在, 但有候面跟着其他字符, 前面的分割符就是 + - * |  
                StringBuilder _sb = new StringBuilder(_str.Substring(_generalIndex, _findIndex - _generalIndex));
                // Operand text runs up to the delimiter; if that delimiter is a bracket, the loop
                // below keeps reading until an operator or the end.
                char _curStopChar = _str[_findIndex];
                while(_findIndex != -1 && 
                        _curStopChar != '+' && 
                        _curStopChar != '-' && 
                        _curStopChar != '*' && 
                        _curStopChar != '|' &&
                        _curStopChar != '<' &&
                        _curStopChar != '>')
                {
                    // A '(' right after operand text, as in "f(x+1)", stays inside the same
                    // operand, brackets and inner operators included, and is not parsed as a
                    // subgroup.
                    if (_curStopChar == '(')
                    {
                        //读取直到下一个 ')', 这段字符全部误认为是同一个表达式的部分
                        _sb.Append('(');
                        // _readStringToEnd appends only the inner text, so the surrounding
                        // brackets are written here.
                        _findIndex = _readStringToEnd(_str, _findIndex, _sb, _err);
                        _sb.Append(')');
                        if (_findIndex == -1)
                        {
                            break;
                        }

                        _generalIndex = _findIndex + 1;
                        // Picks up any text after the ')' up to the next delimiter.
                        _findIndex = _str.IndexOfAny(_g_arrTotalSplitArr, _generalIndex);
                        _sb.Append(_findIndex == -1 ? _str.Substring(_generalIndex) : _str.Substring(_generalIndex, _findIndex - _generalIndex));
                    }
                    else if (_curStopChar == ')')
                    {
                        // A stray ')' after operand text is logged and left out, while the text on
                        // both sides joins the operand.
                        Debug.LogError(_err + "Read variable Err: " + _str + " there is a ex ')' !");
                        _generalIndex = _findIndex + 1;
                        _findIndex = _str.IndexOfAny(_g_arrTotalSplitArr, _generalIndex);
                        if (_findIndex == -1)
                        {
                            _sb.Append(_str.Substring(_generalIndex));
                        }
                        else
                        {
                            _sb.Append(_str.Substring(_generalIndex, _findIndex - _generalIndex));
                        }
                    }
                    //ready for next
                    if (_findIndex != -1)
                    {
                        _curStopChar = _str[_findIndex];
                    }
                    
                }
                //读录下公式
                _varGroupObj.variableObj = WCGTeamVariableObj.readVariable(_sb.ToString());
                // The finished operand is added with the operator collected before it, and a fresh
                // pending node takes its place.
                _hostGroupObj.childGroupList.Add(_varGroupObj);
                _varGroupObj = new WCGTeamVariableGroupObj();

                //判断计算符
                if (_findIndex != -1)
                {
                    // The delimiter that stopped the operand is an operator, and it becomes the
                    // operator of the next operand.
                    if (_curStopChar == '+')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.ADD;
                    }
                    else if (_curStopChar == '-')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.SUB;
                    }
                    else if (_curStopChar == '*')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.MUL;
                    }
                    else if (_curStopChar == '|')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.DIV;
                    }
                    else if (_curStopChar == '>')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.MAX;
                    }
                    else if (_curStopChar == '<')
                    {
                        if (_varGroupObj.calType != EWCGVariableCalType.NONE)
                        {
                            Debug.LogError(_err);
                            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
                        }
                        _varGroupObj.calType = EWCGVariableCalType.MIN;
                    }
                }

                // After the last operand _findIndex is -1, which makes this 0; the loop then ends
                // on the _findIndex test alone.
                _generalIndex = _findIndex + 1;
            }
            else
            {
                //分割符不存在. 说明最后一个公式
                StringBuilder _sb = new StringBuilder(_str.Substring(_generalIndex));
                // No delimiter is left, so the rest of the text is the last operand. A trailing
                // operator, as in "a+", ends the loop before this branch runs, so its ADD is never
                // attached.
                _varGroupObj.variableObj = WCGTeamVariableObj.readVariable(_sb.ToString());
                _hostGroupObj.childGroupList.Add(_varGroupObj);
                _varGroupObj = new WCGTeamVariableGroupObj();
            }

        } while (_findIndex != -1 && _generalIndex < _str.Length);

        return _hostGroupObj;
    }

    /// <summary>
    /// 返回读取的 index. 若没有 ')', 则返回 -1
    /// </summary>
    protected static int _readStringToEnd(string _str, int _startIndex, StringBuilder _recBuilder, string _err)
    {
        // Starts at 1 for the '(' at _startIndex; each further '(' adds one and each ')' takes one
        // away until the count reaches 0.
        int _notClosed = 1;
        int _curFindIdx = _startIndex;
        // Holds the bracket found on the previous pass, written out before the next piece of text
        // so inner brackets are kept. It is '\0' on the first pass, which keeps the outer '(' out
        // of the builder.
        char _curStopChar = '\0';
        do
        {
            _startIndex = _curFindIdx + 1;
            _curFindIdx = _str.IndexOfAny(_g_arrContainArr, _startIndex);
            if (_curFindIdx == -1)
            {
                Debug.LogError(_err);
                Debug.LogError("Read Single Variable Err: " + _str + " there is no ')' to be fixed!");
                // With no closing ')', the rest of the string is still appended so the caller can
                // parse what there is.
                _recBuilder.Append(_str, _startIndex, _str.Length - _startIndex);
                return -1;
            }
            else
            {
                if(_curStopChar != '\0')
                    _recBuilder.Append(_curStopChar);
                _recBuilder.Append(_str.Substring(_startIndex, _curFindIdx - _startIndex));
            }

            _curStopChar = _str[_curFindIdx];
            if (_curStopChar == ')')
            {
                _notClosed--;
            }
            else
            {
                _notClosed++;
            }
        } while (_notClosed > 0);

        // Example: from the '(' in "(x(y)z)", the builder gets "x(y)z" and the index 6 of the
        // final ')' is returned.
        return _curFindIdx;
    }
}
