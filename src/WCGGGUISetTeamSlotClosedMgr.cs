/*
 * Hides or reveals the "cannot add" overlay on each team slot, using the maximum hero or army
 * count from a team config. Any slot whose position is at or beyond that limit gets the overlay
 * and the config's translated description as its tip text.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUISetTeamSlotClosedMgr
{
    public WCGGGUISetTeamSlotClosedMgr()
    {
    }

    /// <summary>
    /// Looks up the dungeon's team_config_id and passes it to the overload below. A null dungeon
    /// leaves the slots unchanged.
    /// </summary>
    public static void setSlotClosed(List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> _closeTipsList,WCGDungeonRefObj _dungeonRefObj,bool _isHeroSlot)
    {
        if (null == _dungeonRefObj)
        {
            return;
        }
        setSlotClosed(_closeTipsList, _dungeonRefObj.team_config_id, _isHeroSlot);
    }

    public static void setSlotClosed(List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> _closeTipsList, long  _teamConfigId, bool _isHeroSlot)
    {
        if (null == _closeTipsList)
        {
            return;
        }

        // If the config id is not found, it returns before touching any slot, so the slots keep
        // their earlier state.
        var quixoteRef = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef(_teamConfigId);
        if (null == quixoteRef)
        {
            return;
        }

        var openNum = _isHeroSlot == true ? quixoteRef.max_hero_count : quixoteRef.max_army_count;

        string preText = WCGSingleton<WCGTextTranslate>.instance.getLanguage(quixoteRef.desc);

        WCGGGUIMonoTeamUnitGridItemCanNotAddShow item = null;
        for (int i = 0; i < _closeTipsList.Count; ++i)
        {
            item = _closeTipsList[i];
            if (item == null)
            {
                continue;
            }
            // The test i > openNum - 1 is the same as i >= openNum. With openNum 3 and five slots,
            // slots 3 and 4 show the overlay and slots 0 to 2 hide it.
            ALUGUICommon.setGameObjEnable(item.canNotAddShowList, i > openNum - 1);
            if (i > openNum - 1)
            {
                ALUGUICommon.setLabelTxt(item.canNotAddTip, preText);
            }
        }
    }

}
