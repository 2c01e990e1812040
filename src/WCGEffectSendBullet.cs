/*
 * Parses a send-bullet entry into WCGEffectSendBullet: bullet source target, bullet reference,
 * direction and range target types, target count, an enable flag and an AI target selector. The
 * bullet id is resolved during parsing through WCGSingleton<WCGRefCoreMgr>.instance.bulletMap, so
 * the result depends on what that map holds when readVariable runs. Only a too-short string is
 * logged; other bad fields throw to the caller.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectSendBullet : _AWCGEffectInfo
{
	public EWCGEffectTargetType bulletSrcTarType {  get { return _m_eBulletSrcTarType; } }
	public LANRARIABulletRefObj bulletRef { get { return _m_lBulletRef; } }
  public EWCGEffectTargetType searchTarType {  get { return _m_eSearchTarType; } }
  public EWCGEffectTargetType searchRangeTarType {  get { return _m_eSearchRangeTarType; } }
  public int tarCount {  get { return _m_iTarCount; } }
  public bool targetIsEnable {  get { return _m_bTargetIsEnable; } }
  public _AWCGBasicAITar aiTarFunc {  get { return _m_atAITarFunc; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.SEND_BULLET; } }

  /// <summary>
  //子弹的索引目标
  /// </summary>
  private EWCGEffectTargetType _m_eBulletSrcTarType;

  /// <summary>
  //发射的子弹资源引用
  /// </summary>
  private LANRARIABulletRefObj _m_lBulletRef;

  /// <summary>
  //方向索引目标
  /// </summary>
  private EWCGEffectTargetType _m_eSearchTarType;

	/// <summary>
  //范围索引目标
	/// </summary>
	private EWCGEffectTargetType _m_eSearchRangeTarType;

  /// <summary>
  //选取的目标的数量
  /// </summary>
  private int _m_iTarCount;

  /// <summary>
  //bullet target enable
  /// </summary>
  private bool _m_bTargetIsEnable;

  /// <summary>
  //ai target func
  /// </summary>
  private _AWCGBasicAITar _m_atAITarFunc;

  /// <summary>
  /// This separator array is shared and reused by every call.
  /// </summary>
  private static char[] _g_sepC = new char[]{ ':'};
	public static WCGEffectSendBullet readVariable(string _str)
	{
    WCGEffectSendBullet effectAoe = new WCGEffectSendBullet();

    //send_bullet:ins:ins:100:ins:tar:3:f:near_tar:300:enemy
    string[] strList = _str.Split( _g_sepC, 7);
    if( strList.Length < 7)
    {
      Debug.LogError( "Error Format for WCGEffectSendBullet -  example: send_bullet:ins:ins:100:ins:tar:3:f:near_tar:300:enemy" + " Error Str: " + _str);
      return null;
    }
    //发射子弹的源目标
    effectAoe._m_eBulletSrcTarType = ( EWCGEffectTargetType)Enum.Parse( typeof( EWCGEffectTargetType), strList[0], true);
    long bulletRefId = long.Parse( strList[1]);
    effectAoe._m_lBulletRef = WCGSingleton<WCGRefCoreMgr>.instance.bulletMap.getRef( bulletRefId);
    //方向的目标
    effectAoe._m_eSearchTarType = ( EWCGEffectTargetType)Enum.Parse( typeof( EWCGEffectTargetType), strList[2], true);
    effectAoe._m_eSearchRangeTarType = ( EWCGEffectTargetType)Enum.Parse( typeof( EWCGEffectTargetType), strList[3], true);

    effectAoe._m_iTarCount = int.Parse( strList[4]);

    //担保项
    effectAoe._m_bTargetIsEnable = strList[5].Trim().Equals( "t", StringComparison.OrdinalIgnoreCase);

    //筛选目标算法
    effectAoe._m_atAITarFunc = _AWCGBasicAITar.readAITar( strList[6], false, false, false);
    return effectAoe;
	}
}
