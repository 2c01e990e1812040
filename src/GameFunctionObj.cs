/*
 * Pairs a game-function id with an enabled flag; both are set once in the constructor and only
 * read afterwards through the two properties.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class GameFunctionObj
{
    private int _m_eGameFunctionId;
    private bool _m_bIsEnable;
    public GameFunctionObj(int _gameFunctionId, bool _isEnable)
    {
        _m_eGameFunctionId = _gameFunctionId;
        _m_bIsEnable = _isEnable;
    }
    public int gameFunctionId
    {
        get
        {
            return _m_eGameFunctionId;
        }
    }
    public bool isEnable
    {
        get
        {
            return _m_bIsEnable;
        }
    }
}
