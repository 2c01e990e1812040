/*
 * Parses formula text such as "A@1+(B@2*C@3)" into a tree of groups. readVariableGroup scans for
 * the split characters and passes the text between them to the subclass's _readVariable as one
 * operand. Where an operand should start, it recurses into the bracketed part instead. An operator
 * is held on a pending child (tempObj) by _setCalType and becomes that child's calType once its
 * operand or subgroup is added. _readStringToEnd copies the text inside a matching bracket pair,
 * both for subgroups and for brackets that follow operand text and stay part of it; bad brackets
 * and operators are logged with the caller's header, not thrown.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Formula tree. Each child is a single operand or a bracketed subgroup, and its calType says how
/// it combines with the child before it. The first child normally has NONE. The subclass names
/// the operand (_T_OBJ) and its reader.
/// </summary>
[Serializable]
public abstract class _ATWCGVariableGroupObj<_T_GROUP, _T_OBJ>
    where _T_GROUP : _ATWCGVariableGroupObj<_T_GROUP, _T_OBJ>, new()
    where _T_OBJ : class
{
    //变量公式
    public _T_OBJ               variableObj;
    /// <summary>
    /// Filled on nodes built as a group (the root and each bracketed subgroup); operand children
    /// keep it empty and carry variableObj instead.
    /// </summary>
    public List<_T_GROUP>       childGroupList;
    //和前一个的关系
    public EWCGVariableCalType  calType;

    /// <summary>
    /// The characters that end an operand's text; '@' is not among them, so "TYPE@info" stays in
    /// one piece.
    /// </summary>
    private static char[] _g_arrTotalSplitArr = new char[]{'(',')','+','-','*','|','<','>'};
    /// <summary>
    /// Only the brackets, used by _readStringToEnd to match a pair.
    /// </summary>
    private static char[] _g_arrContainArr = new char[]{'(',')'};

    protected _ATWCGVariableGroupObj()
    {
        variableObj         = null;
        childGroupList      = new List<_T_GROUP>();
    }

    // The operand read from its text "TYPE@info", or null.
    protected abstract _T_OBJ _readVariable(string _str);

    /// <summary>
    /// Entry point: reads the whole string at depth 1.
    /// </summary>
    public static _T_GROUP readVariableGroup(string _str, string _errHeader)
    {
        return readVariableGroup(_str, 0, 1, _errHeader);
    }
    /// <summary>
    /// Example "A@1+(B@2*C@3)": A@1 is added with the pending calType, '+' is held for the next
    /// child, and the bracket at index 4 is read as the subgroup "B@2*C@3" (children B@2, then C@3
    /// with MUL), which takes ADD.
    /// </summary>
    public static _T_GROUP readVariableGroup(string _str, int _startIdx, int _depth, string _err)
    {
        // Too deep only logs; parsing still goes on.
        if (_depth > 5)
        {
            Debug.LogError(_err);
            //单一等效果变量最多只能是5层公式, 请注意!!!
            Debug.LogError(" Notice!!! Single Variable depth more than 5!!! conditionStr: " + _str + " depth: " + _depth);
        }
        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }
        // createObj collects the children; tempObj is the child being built, holding the operator
        // read before its operand.
        _T_GROUP createObj = new _T_GROUP();
        _T_GROUP tempObj = new _T_GROUP();
        
        int startIndex = _startIdx;
        int nowIndex;
        char nowChar;
        do
        {
            nowIndex = _str.IndexOfAny(_g_arrTotalSplitArr, startIndex);
            // A split character right at startIndex has no operand text before it: an opening
            // bracket starts a subgroup, and an operator is stored for the next child.
            if (nowIndex == startIndex)
            {
                nowChar = _str[nowIndex];
                switch (nowChar)
                {
                    case '(':
                        //新建下一个
                        StringBuilder readGroupBuilder = new StringBuilder();
                        // nowIndex becomes the index of the matching ')', or -1 when there is
                        // none, and then the loop ends after this step.
                        nowIndex = _readStringToEnd(_str, nowIndex, readGroupBuilder, _err);

                        // The builder holds only the bracket's contents, so the recursion starts
                        // at index 0.
                        _T_GROUP addLastObj = readVariableGroup(readGroupBuilder.ToString(), 0, _depth + 1, _err);
                        if (addLastObj != null)
                        {
                            addLastObj.calType = tempObj.calType;
                            // Reset because tempObj is reused for the next operand; otherwise the
                            // next operator would be logged as a second operator before one
                            // object.
                            tempObj.calType = EWCGVariableCalType.NONE;
                            createObj.childGroupList.Add(addLastObj);
                        }
                        break;
                    case ')':
                        Debug.LogError(_err);
                        Debug.LogError("Read Single Variable Err: " + _str + " there is a ex ')' !");
                        break;
                    default:
                        _setCalType(tempObj, nowChar, _err);
                        break;
                }
                // Steps past the single character just handled.
                startIndex = nowIndex + 1;
            }
            else if (-1 != nowIndex)
            {
                //新建下一个
                StringBuilder readVariableBuilder       = new StringBuilder(_str.Substring(startIndex, nowIndex - startIndex));
                nowChar = _str[nowIndex];
                // Brackets that follow operand text belong to that operand, so "F@x(a+b)" keeps
                // "(a+b)" in its text and the '+' inside does not split it; only an operator or
                // the string's end stops the operand.
                while (-1 != nowIndex && '+' != nowChar && '-' != nowChar && '*' != nowChar && '|' != nowChar && '<' != nowChar && '>' != nowChar)
                {
                    if ('(' == nowChar)
                    {
                        // _readStringToEnd leaves out the outer pair, so it is put back around the
                        // copied contents.
                        readVariableBuilder.Append('(');
                        nowIndex        = _readStringToEnd(_str, nowIndex, readVariableBuilder, _err);
                        readVariableBuilder.Append(')');
                        // Unclosed bracket: the builder already holds the rest of the string.
                        if (-1 == nowIndex)
                        {
                            break;
                        }
                        startIndex      = nowIndex + 1;
                        nowIndex        = _str.IndexOfAny(_g_arrTotalSplitArr, startIndex);
                        if (-1 == nowIndex)
                        {
                            readVariableBuilder.Append(_str.Substring(startIndex));
                        }
                        else
                        {
                            readVariableBuilder.Append(_str.Substring(startIndex, nowIndex - startIndex));
                        }
                    }
                    else if (')' == nowChar)
                    {
                        // A stray ')' after operand text is dropped from the text, and reading
                        // goes on to the next split character.
                        Debug.LogError(_err + "Read variable Err: " + _str + " there is a ex ')' !");
                        startIndex      = nowIndex + 1;
                        nowIndex        = _str.IndexOfAny(_g_arrTotalSplitArr, startIndex);
                        if (-1 == nowIndex)
                        {
                            readVariableBuilder.Append(_str.Substring(startIndex));
                        }
                        else
                        {
                            readVariableBuilder.Append(_str.Substring(startIndex, nowIndex - startIndex));
                        }
                    }
                    if (-1 != nowIndex)
                    {
                        nowChar         = _str[nowIndex];
                    }
                }
                // _readVariable can return null (no '@' after the type, or NONE). Such a child is
                // still added. Unknown type names make Enum.Parse throw out of this method.
                tempObj.variableObj     = tempObj._readVariable(readVariableBuilder.ToString());
                createObj.childGroupList.Add(tempObj);
                tempObj = new _T_GROUP();
                
                // The operator that ended this operand becomes the relation of the next child.
                if (-1 != nowIndex)
                {
                    _setCalType(tempObj, nowChar, _err);
                }
                // When nowIndex is -1 this sets startIndex to 0, but the loop condition ends on
                // nowIndex anyway.
                startIndex = nowIndex + 1;
            }
            else
            {
                // No split character is left, so the rest of the string is the last operand.
                StringBuilder leftVariableBuilder = new StringBuilder(_str.Substring(startIndex));
                tempObj.variableObj             = tempObj._readVariable(leftVariableBuilder.ToString());
                createObj.childGroupList.Add(tempObj);
                tempObj = new _T_GROUP();
            }
        } while (-1 != nowIndex && startIndex < _str.Length);

        // After a trailing operator, as in "A@1+", the pending child holding ADD is not added.
        return createObj;
    }

    /// <summary>
    /// Records the operator _char as _obj's relation to the child before it; a bracket changes
    /// nothing.
    /// </summary>
    private static void _setCalType(_T_GROUP _obj, char _char, string _err)
    {
        EWCGVariableCalType calType;
        switch (_char)
        {
            case '+':
                calType = EWCGVariableCalType.ADD;
                break;
            case '-':
                calType = EWCGVariableCalType.SUB;
                break;
            case '*':
                calType = EWCGVariableCalType.MUL;
                break;
            case '|':
                calType = EWCGVariableCalType.DIV;
                break;
            case '>':
                calType = EWCGVariableCalType.MAX;
                break;
            case '<':
                calType = EWCGVariableCalType.MIN;
                break;
            // Brackets and any other character leave calType as it was.
            default:
                return;
        }
        // Two operators in a row keep the later one after logging, so in "A@1+-B@2" B gets SUB.
        if (EWCGVariableCalType.NONE != _obj.calType)
        {
            Debug.LogError(_err);
            Debug.LogError("同一个对象前, 只能使用一个关系符号  '+' 或者 '-' 或者 '*' 或者 '|'");
        }
        _obj.calType = calType;
    }

    /** 读取_startIndex的(到结束位置, 并添加到recBuilder中
     * @return 返回字符串末尾)的下标
     */
    protected static int _readStringToEnd(string _str, int _startIndex, StringBuilder _recBuilder, string _err)
    {
        // Counts open brackets, starting at 1 for the '(' at _startIndex.
        int containCount = 1;
        int nowIndex = _startIndex;
        char nowChar = '\0';
        do
        {
            // Each pass resumes searching just after the bracket found before.
            _startIndex = nowIndex + 1;
            nowIndex = _str.IndexOfAny(_g_arrContainArr, _startIndex);
            if (-1 == nowIndex)
            {
                Debug.LogError(_err);
                Debug.LogError("Read Single Variable Err: " + _str + " there is no ')' to be fixed!");
                // Unclosed pair: the rest of the string is copied and -1 is returned.
                _recBuilder.Append(_str, _startIndex, _str.Length - _startIndex);
                return -1;
            }
            // A bracket found in the previous pass is an inner one, so it is written before the
            // text that follows it; the closing ')' of the outer pair is never written. Example:
            // "(a(b)c)" from 0 gives "a(b)c" and returns 6.
            if (nowChar != '\0')
            {
                _recBuilder.Append(nowChar);
            }
            _recBuilder.Append(_str.Substring(_startIndex, nowIndex - _startIndex));
            nowChar = _str[nowIndex];
            if (nowChar == ')')
            {
                containCount--;
            }
            else
            {
                containCount++;
            }
        } while (containCount > 0);
        
        // The index of the ')' that closes the pair.
        return nowIndex;
    }

}
