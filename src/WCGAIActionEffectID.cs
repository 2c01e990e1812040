/*
 * Turns a colon-separated list of effect IDs into an AI action that applies all of them at once to
 * an enabled target and reports it finished. It never asks for the enemy-view reveal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WCGAIActionEffectID : _AWCGBasicAIAction {
    private List<long> _m_lEffectList;
    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.EFFECT_ID;
        }
    }
    public override bool needShowEnemyView {
        get {
            return false;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        if (_tarInfo == null || !_tarInfo.enable()) {
            return EWCGAIActionRes.FAIL;
        }
        EffectCommand.directDealEffectList(_ai.actor, _tarInfo, _m_lEffectList, _deep, _timeline);
        return EWCGAIActionRes.DONE_SUC;
    }
    public static WCGAIActionEffectID read(String _infoStr) {
        WCGAIActionEffectID re = new WCGAIActionEffectID();
        String[] idsSub = _infoStr.Split(':');
        re._m_lEffectList = new List<long>();
        for (int i = 0; i < idsSub.Length; i++) {
            // Each field must be a whole number, e.g. "101:205" gives [101, 205]; any other field
            // makes Int64.Parse throw, which read does not catch.
            re._m_lEffectList.Add(Int64.Parse(idsSub[i]));
        }
        return re;
    }

}
