/*
 * Per-skin overrides keyed by skin_id. It holds property modifiers, a model with an optional
 * low-quality variant, and three replacement lists. Each list maps an original sfx, audio or actor
 * id to a skin-specific one. The three lookup methods scan their list in order, skip null entries
 * and return the first match, so a later duplicate ref_id never takes effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class WCGSkinPropertyRefObj : GarvaFen._IALBasicRefObj
{
    public long skin_id;						// 皮肤id
    public long actor_id;						// actor id
    public WCGPropertyModifier addition_property;	// 值属性。
    public WCGTeamPropertyModifier team_property;	// 值百分比属性（阵营）
    public List<LANRARIASfxIDReplaceInfo> replace_sfx_list;  // 资源替换表
    public List<LANRARIAAudioIDReplaceInfo> replace_audio_list;
    public WCGModelIndex model;     // model
    public WCGModelIndex low_model; // 如果需要特殊低画质模型 则在此配置
    public bool has_low_res = false; // 是否存在低画质资源

    public List<LANRARIAActorSkinReplaceInfo> replace_actor_skin_list;   // 替换的卡牌

    public long _refId	// 每个记录的唯一Id。
    {
        get { return skin_id; }
    }

    public WCGModelIndex getModelIdx( bool _usingLow ) {
        // The low model is returned only when it is requested and has_low_res is set. For example,
        // (true, false) still returns model.
        if ( _usingLow && has_low_res ) {
            return low_model;
        }
        return model;
    }

    public long getReplaceSfxID( long _sfxID ) {
        if (null == replace_sfx_list) {
            // With no list or no match, the sfx and audio lookups return the input id unchanged,
            // so the result is always a usable id.
            return _sfxID;
        }
        for (int i = 0; i < replace_sfx_list.Count; i++ ) { 
            LANRARIASfxIDReplaceInfo sfxInfo = replace_sfx_list[i];
            if ( null == sfxInfo ) {
                continue;
            }
            if (sfxInfo.ref_id == _sfxID) {
                return sfxInfo.replace_sfx_id;
            }
        }
        return _sfxID;
    }

    public long getReplaceAudioID( long _audioID ) {
        if ( null == replace_audio_list ) {
            return _audioID;
        }
        for ( int i = 0; i < replace_audio_list.Count; i++ ) {
            LANRARIAAudioIDReplaceInfo audioInfo = replace_audio_list[i];
            if ( null == audioInfo ) {
                continue;
            }
            if ( audioInfo.ref_id == _audioID ) {
                return audioInfo.replace_audio_id;
            }
        }
        return _audioID;
    }

    public long getReplaceActorSkinID( long _actorID ) {
        if ( null == replace_actor_skin_list ) {
            // Unlike the sfx and audio lookups, this one returns 0 on a missing list or a miss
            // instead of the input id, so 0 signals that no skin replacement exists.
            return 0;
        }
        for ( int i = 0; i < replace_actor_skin_list.Count; i++ ) {
            LANRARIAActorSkinReplaceInfo skinInfo = replace_actor_skin_list[i];
            if ( null == skinInfo ) {
                continue;
            }
            if ( skinInfo.ref_id == _actorID ) {
                return skinInfo.replace_skin_id;
            }
        }
        return 0;
    }
}
