/*
 * Sources of a gained reward; SELECT_RACE is zero and so the default.
 */
using UnityEngine;

public enum EWCGGainRewardSource
{
    SELECT_RACE = 0,
    TASK_REWARD_RECEIVE,
}
