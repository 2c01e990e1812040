/*
 * Builds a condition that names a UI location: a stage type, a scene type and a view type, parsed
 * in that order from a colon-separated string. The input is checked twice before an object is
 * built: first for null or empty, then for at least three fields. Each check logs the raw string
 * and returns null. Three getters expose the parsed values.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionStageScene : _AWCGBasicTutorialCondition
{
  private EWCGUIStageType _m_eStageType;
  private EWCGUISceneType _m_eSceneType;
  private EWCGUIViewType _m_eViewType;

  public EWCGUIStageType stageType
  {
    get
    {
      return this._m_eStageType;
    }
  }

  public EWCGUISceneType sceneType
  {
    get
    {
      return this._m_eSceneType;
    }
  }

  public EWCGUIViewType viewType
  {
    get
    {
      return this._m_eViewType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.TUTORIAL_STAGE_SCENE;
    }
  }

  public static WCGTutorialConditionStageScene readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - TUTORIAL_STAGE_SCENE example: enum:EWCGUIStageType:EWCGUISceneType Error Str: " + _str));
      return (WCGTutorialConditionStageScene) null;
    }
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - TUTORIAL_STAGE_SCENE example: enum:EWCGUIStageType:EWCGUISceneType Error Str: " + _str));
      return (WCGTutorialConditionStageScene) null;
    }
    WCGTutorialConditionStageScene stageScene = new WCGTutorialConditionStageScene();
    try
    {
      // The three parses run in order stage, scene, view, each ignoring case. If any one fails,
      // the exception is caught and the object is dropped, so no half-set condition is returned.
      stageScene._m_eStageType = (EWCGUIStageType) Enum.Parse(typeof (EWCGUIStageType), strArray[0], true);
      stageScene._m_eSceneType = (EWCGUISceneType) Enum.Parse(typeof (EWCGUISceneType), strArray[1], true);
      stageScene._m_eViewType = (EWCGUIViewType) Enum.Parse(typeof (EWCGUIViewType), strArray[2], true);
      return stageScene;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - TUTORIAL_STAGE_SCENE example: enum:EWCGUIStageType:EWCGUISceneType Error Str: " + _str));
    }
    return (WCGTutorialConditionStageScene) null;
  }
}
