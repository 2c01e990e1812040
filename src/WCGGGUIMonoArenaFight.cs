/*
 * Arena window fields: fixed asset path and object name, a return button, dungeon match buttons, a
 * multi match component and a custom battle button.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoArenaFight : _AALBasicUIWndMono
{
    static public string assetPath { get { return "gui/game_gui.unity3d"; } }
    static public string objName { get { return "win_arenafight"; } }
    public GameObject btnReturn;    
    public List<WCGGGUIMonoMatchDungeon> btnFightList;
    public WCGGGUIMonoMatchMulti monoMultiFight;
    public GameObject customBattleBtn;
}
