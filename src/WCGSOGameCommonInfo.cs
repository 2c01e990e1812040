/*
 * ScriptableObject of game-wide settings, located by its own settings bundle path and object name
 * rather than the refdata bundle. It holds the main scene and camera, shared prefabs, range
 * indicator components, UI and fog materials, a default texture, remark prompts, the initial font
 * text, fog alphas and the hit-flash colors and timing.
 */
using UnityEngine;

[System.Serializable]
public class WCGSOGameCommonInfo : ScriptableObject
{

    // 静态成员。
    /**
     * @brief 定义资源的路径。
     * */
    public static string assetPath
    {
        get
        {
            return "settings/common_info.unity3d";
        }
    }

    /**
     * @brief 定义资源内部对象的名称。
     * */
    public static string objName
    {
        get
        {
            return "game_common_info";
        }
    }

    public WCGGSceneIndex mainSceneIndex;
    public WCGCameraSettingInfo mainCameraSettingInfo;
    public WCGActorModel prefab_actor;
    public WCGBuildingAreaView prefab_Go;
    public _AWCGBasicRangeTagMono team_skill_prefab;

    public _AWCGBasicRangeTagMono skill_range_indicator;
    public System.Collections.Generic.List<WCGMonoSkillIndicator> skill_indicator_list;

    public _AWCGBasicRangeTagMono actor_def_rang_prefab;

    public System.Collections.Generic.List<string> commonAssetBundlePathList;

    public Material guiGrayMat;

    public WCGTeamSkillPromptMono team_skill_prompt;

    public Material fogMat;
    public Material canPutMat;
    public Material cannotPutMat;

    public Texture2D defaultTexture;

    public System.Collections.Generic.List<WCGMonoBattleRemarkPromptInfo> battle_remark_prompt_list;

    public string initFontTextStr;
    /// <summary>
    /// These initializers apply only to new instances; values serialized in the asset replace them
    /// when it loads.
    /// </summary>
    public float deepFogAlpha = 0.8f;
    public float fogTravalledAlpha = 0.4f;

    public Color friendHitColor = Color.blue;       // 队友受击颜色
    public Color enemyHitColor = Color.red;         // 敌人受击颜色

    public float hitColorChgTime = 0.05f;           // 受击变色过渡时长
}
