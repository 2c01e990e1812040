/*
 * Builds a tutorial condition that holds one EWCGUIViewType parsed from a config string, and
 * reports CLEAR_MAIN_VIEW_T as its condition type. The field is private with a getter only, so
 * readCond is the only place it gets set.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionClearMainView : _AWCGBasicTutorialCondition
{
  private EWCGUIViewType _m_ViewType;

  public EWCGUIViewType uiViewType
  {
    get
    {
      return this._m_ViewType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.CLEAR_MAIN_VIEW_T;
    }
  }

  public static WCGTutorialConditionClearMainView readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - CLEAR_MAIN_VIEW_T example: enum:EWCGUIViewType Error Str: " + _str));
      return (WCGTutorialConditionClearMainView) null;
    }
    WCGTutorialConditionClearMainView conditionClearMainView = new WCGTutorialConditionClearMainView();
    try
    {
      // Parsing ignores case, so "mainview" and "MAINVIEW" give the same value. An unknown name
      // goes to the catch, which logs the raw string, and the method returns null.
      conditionClearMainView._m_ViewType = (EWCGUIViewType) System.Enum.Parse(typeof (EWCGUIViewType), _str, true);
      return conditionClearMainView;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - CLEAR_MAIN_VIEW_T example: enum:EWCGUIViewType Error Str: " + _str));
    }
    return (WCGTutorialConditionClearMainView) null;
  }
}
