/*
 * Drives one actor's visual parts as a unit. Each ActorComponent pairs a body sprite animator and
 * an optional mask animator with a shadow, a ground object and a WCGSOModel that supplies clips,
 * and every public call fans out across componentList. Callers run init first to size the
 * per-state speed cache and create the FSM. initAnim then registers clips under a caller-chosen
 * id, and playAnim starts them by that id. showCompList holds named objects that initShow and
 * setCompEnable toggle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;


public class WCGActorModel : MonoBehaviour {

    /// <summary>
    /// One visual layer of the actor; every method checks the references it uses before touching
    /// them, so any of them may be left empty.
    /// </summary>
    [Serializable]
    public class ActorComponent {
        public WCGSpriteAnim actorAnim;
        public WCGSpriteAnim maskAnim;
        public SpriteRenderer shadow_renderer;
        public GameObject ground_renderer;
        public WCGSOModel model;

		/// <summary>
		/// Filled at runtime by initAnim from the model and kept out of Unity serialization; it
		/// stays false until initAnim finds a clip for this component.
		/// </summary>
		[NonSerialized]
		public bool mask_is_friend;

        /// <summary>
        /// When false, setFlip leaves this component's renderers unchanged.
        /// </summary>
        public bool canFlip = true;
    }

	/// <summary>
	/// A named object that Init sets to defaultShow and setCompEnable can later toggle by name.
	/// </summary>
	[Serializable]
	public class ShowComponent {
		public string compName;
		public bool defaultShow;
		public GameObject go;

		public void Init()
		{
			ALUGUICommon.setGameObjEnable(go, defaultShow);
		}
    }

    public List<ActorComponent> componentList;
    public List<ShowComponent> showCompList;
    public List<SpriteRenderer> staticShadowList;
    public Animator animator;
    public Collider base_collider;
    public List<GameObject> fogControlList;

    /// <summary>
    /// Number of declared EWCGAnimDirection members; changeAnimSpeed walks direction indices 0 to
    /// this count minus one.
    /// </summary>
    private static int _g_iDirectCount = Enum.GetValues(typeof(EWCGAnimDirection)).Length;
    /// <summary>
    /// Last speed applied per EWCGActorState, indexed by the state's integer value; it starts at -1
    /// so the first real speed differs from it.
    /// </summary>
    private float[] _m_arrAniSpeedArr;
    private float _m_fGlobalSpeed;

    WCGBasicActorFSM _m_sFsm;
	public WCGBasicActorFSM FSM {
		get{return _m_sFsm;}
	}

	/// <summary>
	/// Must run before changeAnimSpeed or FSM are used: it allocates the speed array and creates
	/// the FSM with this model and a DOWN starting direction.
	/// </summary>
	public void init(){
        int _enum_count = ALCommon.getEnumCount(typeof(EWCGActorState));
        _m_arrAniSpeedArr = new float[_enum_count];
        for (int i = 0; i < _m_arrAniSpeedArr.Length; i++)
        {
            _m_arrAniSpeedArr[i] = -1;
        }
        _m_fGlobalSpeed = -1;
		_m_sFsm = new WCGBasicActorFSM(this, EWCGAnimDirection.DOWN);
	}

	/// <summary>
	/// Applies each entry's defaultShow; null entries are skipped.
	/// </summary>
	public void initShow()
	{
		for(int i = 0; i < showCompList.Count; i++){
			ShowComponent _com = showCompList[i];
			if(null == _com){
				continue;
			}

			_com.Init();
		}
	}
	
	/// <summary>
	/// Discards the FSM and clears the reference, so a second call does nothing.
	/// </summary>
	public void discard(){
		if (null != _m_sFsm) {
			_m_sFsm.discard();
        }
        _m_sFsm = null;
    }

    /// <summary>
    /// Puts the root, both sprite animators, ground objects and fog objects on _layer, both shadow
    /// sets on _shadowLayer, and the collider's object on _colliderLayer. Null entries in
    /// fogControlList and staticShadowList are skipped, but componentList entries are dereferenced
    /// directly and must not be null here.
    /// </summary>
    public void setLayer(int _layer, int _shadowLayer, int _colliderLayer)
    {
        if (null != gameObject)
        {
            gameObject.layer = _layer;
        }

        ActorComponent _com = null;
        for (int i = 0; i < componentList.Count; i++)
        {
            _com = componentList[i];
            if (null != _com.actorAnim)
            {
                _com.actorAnim.setLayer(_layer);
            }

            if (null != _com.maskAnim)
            {
                _com.maskAnim.setLayer(_layer);
            }

            if (null != _com.shadow_renderer)
            {
                _com.shadow_renderer.gameObject.layer = _shadowLayer;
            }

            if (null != _com.ground_renderer)
            {
                _com.ground_renderer.layer = _layer;
            }
        }

        for (int j = 0; j < fogControlList.Count; j++){
            if(null != fogControlList[j]){
                fogControlList[j].layer = _layer;
            }
        }

        SpriteRenderer _shadow_renderer = null;
        for (int j = 0; j < staticShadowList.Count; j++)
        {
            _shadow_renderer = staticShadowList[j];
            if (null != _shadow_renderer)
            {
                _shadow_renderer.gameObject.layer = _shadowLayer;
            }
        }

        if (null != base_collider && null != base_collider.gameObject)
        {
            base_collider.gameObject.layer = _colliderLayer;
        }
    }

    /// <summary>
    /// Moves the same objects setLayer touches onto WCGResCommon.WCG_C_LAYER_IGNORE, except the
    /// root, which gets layer 20; a later setLayer call puts them all back.
    /// </summary>
    public void hideModel()
    {
        if (null != gameObject)
        {
            gameObject.layer = 20;
        }

        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null != _com.actorAnim)
            {
                _com.actorAnim.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
            }

            if (null != _com.maskAnim)
            {
                _com.maskAnim.setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
            }

            if (null != _com.shadow_renderer)
            {
                _com.shadow_renderer.gameObject.layer = WCGResCommon.WCG_C_LAYER_IGNORE;
            }

            if (null != _com.ground_renderer)
            {
                _com.ground_renderer.layer = WCGResCommon.WCG_C_LAYER_IGNORE;
            }
        }

        for (int i = 0; i < fogControlList.Count; i++)
        {
            if (null != fogControlList[i])
            {
                fogControlList[i].layer = WCGResCommon.WCG_C_LAYER_IGNORE;
            }
        }

        for (int i = 0; i < staticShadowList.Count; i++)
        {
            SpriteRenderer _shadow_renderer = staticShadowList[i];
            if (null != _shadow_renderer)
            {
                _shadow_renderer.gameObject.layer = WCGResCommon.WCG_C_LAYER_IGNORE;
            }
        }

        if (null != base_collider && null != base_collider.gameObject)
        {
            base_collider.gameObject.layer = WCGResCommon.WCG_C_LAYER_IGNORE;
        }
    }


    /// <summary>
    /// Shows or hides every component's ground object; components without one are skipped.
    /// </summary>
    public void setGroundShow(bool _isShouldShow)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null != _com.ground_renderer)
            {
                ALUGUICommon.setGameObjEnable(_com.ground_renderer, _isShouldShow);
            }
        }
    }

    /// <summary>
    /// For each component whose model has a clip for this state and direction, registers the body
    /// sprites on actorAnim and the mask sprites on maskAnim under _animId with the clip's frame
    /// time. A clip with forceLoop loops even when _isLoop is false. Registering an id again
    /// replaces the earlier state, which resets its speed to 1.
    /// </summary>
    public void initAnim(long _animId, EWCGActorState _type, EWCGAnimDirection _direction, bool _isLoop)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null == _com || null == _com.model)
            {
                continue;
            }
            WCGAnim _actor_anim = _com.model.GetAnim(_type, _direction);
            if (null == _actor_anim)
            {
                continue;
            }
			// Copied only when a clip was found, so a component whose model lacks this clip keeps
			// its previous flag.
			_com.mask_is_friend = _com.model.mask_is_friend;

            if (null != _com.actorAnim)
            {
                _com.actorAnim.AddAnimation(_animId, _actor_anim.frameTime, _actor_anim.spriteList, _isLoop || _actor_anim.forceLoop);
            }
            if (null != _com.maskAnim)
            {
                _com.maskAnim.AddAnimation(_animId, _actor_anim.frameTime, _actor_anim.maskSpriteList, _isLoop || _actor_anim.forceLoop);
            }
        }
    }

    /// <summary>
    /// Starts the clip registered under _animId on every component. When the model has a transition
    /// from the source to the target direction, its frame and mask sprites are passed along, and
    /// WCGSpriteAnim shows them for one frame before the clip takes over. Otherwise the clip starts
    /// with no lead-in sprite.
    /// </summary>
    public void playAnim(long _animId, EWCGActorState _type, EWCGAnimDirection _srcDir, EWCGAnimDirection _tarDir)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null == _com || null == _com.model)
            {
                continue;
            }
            WCGAnimFade _actor_fade_anim = _com.model.GetAnimFate(_type, _srcDir, _tarDir);
            if (null != _actor_fade_anim)
            {
                if (null != _com.actorAnim)
                {
                    _com.actorAnim.Play(_animId, _actor_fade_anim.frameSprite);
                }
                if (null != _com.maskAnim)
                {
                    _com.maskAnim.Play(_animId, _actor_fade_anim.maskSprite);
                }
            }
            else
            {
                if (null != _com.actorAnim)
                {
                    _com.actorAnim.Play(_animId);
                }
                if (null != _com.maskAnim)
                {
                    _com.maskAnim.Play(_animId);
                }
            }
        }
    }

    /// <summary>
    /// Applies _flipX to the body and mask renderers of every component whose canFlip is true.
    /// </summary>
    public void setFlip(bool _flipX, bool _flipY)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null == _com || !_com.canFlip)
            {
                continue;
            }

            if (null != _com.actorAnim)
            {
                _com.actorAnim.flipX = _flipX;
            }

            if (null != _com.maskAnim)
            {
                _com.maskAnim.flipX = _flipX;
            }
        }
    }

    /// <summary>
    /// Sets one actor state's speed for all directions, skipping values within 0.001 of the cached
    /// one. For each direction index, ALCommon.mergeInt combines the state's integer value and the
    /// index into an animation id. Each animator then changes that id's speed and ignores ids it
    /// does not hold. The state's integer value must be below the array length.
    /// </summary>
    public void changeAnimSpeed(EWCGActorState _animType, float _speed)
    {
        float _cur_speed = _m_arrAniSpeedArr[(int)_animType];
        if (Math.Abs(_cur_speed - _speed) < 1e-3f)
        {
            return;
        }
        _m_arrAniSpeedArr[(int)_animType] = _speed;
        for (int i = 0; i < _g_iDirectCount; i++)
        {
            long _animId = ALCommon.mergeInt((int)_animType, i);
            for (int j = 0; j < componentList.Count; j++)
            {
                ActorComponent _com = componentList[j];
                if (null != _com.actorAnim)
                {
                    _com.actorAnim.changeSpeed(_animId, _speed);
                }

                if (null != _com.maskAnim)
                {
                    _com.maskAnim.changeSpeed(_animId, _speed);
                }
            }
        }
    }

    /// <summary>
    /// Writes one speed onto every registered state of every animator, overwriting speeds set per
    /// state; it is skipped when within 0.001 of the last global value.
    /// </summary>
    public void changeAnimSpeed(float _speed)
    {
        if (Math.Abs(_m_fGlobalSpeed - _speed) < 1e-3f)
        {
            return;
        }
        _m_fGlobalSpeed = _speed;
        for (int j = 0; j < componentList.Count; j++)
        {
            ActorComponent _com = componentList[j];
            if (null != _com.actorAnim)
            {
                _com.actorAnim.chengeGlobalSpeed(_speed);
            }

            if (null != _com.maskAnim)
            {
                _com.maskAnim.chengeGlobalSpeed(_speed);
            }
        }
    }
    /// <summary>
    /// Keeps each renderer's current RGB and replaces only its alpha.
    /// </summary>
    public void setAlpha(float _alpha)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null != _com.actorAnim)
            {
                _com.actorAnim.setAlpha(_alpha);
            }

            if (null != _com.maskAnim)
            {
                _com.maskAnim.setAlpha(_alpha);
            }
        }
    }

	/// <summary>
	/// Replaces the full colour, alpha included, on body and mask renderers.
	/// </summary>
	public void setColor(Color _color)
	{
		for (int i = 0; i < componentList.Count; i++)
		{
			ActorComponent _com = componentList[i];
			if (null != _com.actorAnim)
			{
				_com.actorAnim.setColor(_color);
			}
			
			if (null != _com.maskAnim)
			{
				_com.maskAnim.setColor(_color);
			}
		}
	}

    /// <summary>
    /// Enables a mask only when _friend equals its mask_is_friend. Example: with a flag of false,
    /// _friend false shows the mask and _friend true hides it.
    /// </summary>
    public void setRelation(bool _friend)
    {
        for (int i = 0; i < componentList.Count; i++)
        {
            ActorComponent _com = componentList[i];
            if (null != _com.maskAnim)
            {
                ALUGUICommon.setGameObjEnable(_com.maskAnim.gameObject, _friend == _com.mask_is_friend);
            }
        }
    }

    /// <summary>
    /// Forwarded to the Animator only when one is assigned; otherwise the call does nothing.
    /// </summary>
    public void setTrigger(string _trigger)
    {
        if (null != animator)
        {
            animator.SetTrigger(_trigger);
        }
    }

    public void setInt(string _int, int _value)
    {
        if (null != animator)
        {
            animator.SetInteger(_int, _value);
        }
    }

	/// <summary>
	/// Toggles every entry whose compName equals _name exactly, so duplicates change together; a
	/// null or empty name does nothing.
	/// </summary>
	public void setCompEnable(string _name, bool _show)
	{
		if(string.IsNullOrEmpty(_name)){
			return;
		}

		for(int i = 0; i < showCompList.Count; i++){
			ShowComponent _com = showCompList[i];
			if(null == _com){
				continue;
			}

			if(_name.Equals(_com.compName)){
				ALUGUICommon.setGameObjEnable(_com.go, _show);
			}
		}
	}
}
