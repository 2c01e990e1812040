/*
 * Result states of an order id request, with explicit values 0 to 5.
 */
using UnityEngine;

public enum EWCGGetGameOrderIdCallBackType
{
        NONE = 0
        ,SUC = 1
        ,FAIL = 2
        ,GETING = 3
        ,API_FAIL = 4
        ,POST_DATA_FAIL = 5
}
