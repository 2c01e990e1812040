/*
 * Pools team skill prompts copied from one template prompt. _createItem makes each copy and keeps
 * it across scene loads, _resetItem clears and hides a prompt as it goes back into the pool, and
 * _discardItem releases the prompt's whole game object.
 */
using UnityEngine;

using GarvaFen;

/// <summary>
/// Pool of team skill prompts made from one prefab; pooled prompts are hidden and keep no icon.
/// </summary>
public class WCGTeamSkillPromptCache : _AALCacheController<WCGTeamSkillPromptMono, WCGTeamSkillPromptMono>
{
    /// <summary>
    /// The base takes the minimum count first and the maximum second, the order WCGSfxGoCache
    /// passes them in, so this pool's bounds are 1 and 4.
    /// </summary>
    public WCGTeamSkillPromptCache() : base(1, 4)
    {
    }

    protected override WCGTeamSkillPromptMono _createItem(WCGTeamSkillPromptMono _template)
    {
        if (null == _template)
        {
            Debug.LogError("_template == null");
            return null;
        }
        WCGTeamSkillPromptMono _item = UnityEngine.Object.Instantiate(_template);
        UnityEngine.Object.DontDestroyOnLoad(_item.gameObject);
        return _item;
    }

    protected override string _warningTxt
    {
        get { return "TeamSkillPromptCache"; }
    }

    protected override void _discardItem(WCGTeamSkillPromptMono _item)
    {
        if (null != _item)
        {
            ALCommon.releaseGameObj(_item.gameObject);
        }
    }

    protected override void _onInit(WCGTeamSkillPromptMono _template)
    {

    }

    protected override void _resetItem(WCGTeamSkillPromptMono _item)
    {
        if (null == _item)
        {
            return;
        }
        _item.reset();
        ALUGUICommon.setGameObjEnable(_item, false);
    }
}
