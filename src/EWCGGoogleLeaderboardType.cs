/*
 * Four leaderboard kinds numbered implicitly 0 to 3, so declaration order fixes each value.
 */
using UnityEngine;

public enum EWCGGoogleLeaderboardType
{
        GOOGLE_LEADERVOARD_GRADE
        ,GOOGLE_LEADERVOARD_EFL
        ,GOOGLE_LEADERVOARD_ORC
        ,GOOGLE_LEADERVOARD_DEATH
}
