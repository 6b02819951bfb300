/*
 * Plays Spine animations for an Actor on a body skeleton and mirrors each one onto any weapon
 * skeletons, falling back to a weapon's own default clip when it lacks the name. Init must run
 * first: it picks the current skeleton, keeps it as the base, registers it, plays standing if
 * present and forwards Spine events to the owner. InitWeapon runs after Init and adds the weapon
 * skeletons. Color, alpha and sorting calls reach every registered skeleton. Pauses are counted,
 * and a pause also freezes the timed fade, color and blink effects that DoUpdate advances.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using SPINE_ANIMATION_STATE = Spine.AnimationState;
using SPINE_TRACK_ENTRY = Spine.TrackEntry;

public class AnimationControl : MonoBehaviour {

	Actor _owner = null;
	
	private SkeletonAnimation _baseSkeletonAni;			//// 유닛 기본 모델
	/// <summary>
	/// Target of play, time scale, skin and fade-start reads; RestoreAnimationControl points it
	/// back at the base skeleton.
	/// </summary>
	public SkeletonAnimation _currentSkeletonAni;		//// 현재 재생될 모델 (무기나 변신이 일어옴)
	
	AnimationControlWeapon _weaponControl = new AnimationControlWeapon();
	/// <summary>
	/// Keyed by GameObject name, and the first skeleton registered under a name wins, so a later
	/// one with the same name gets no color, alpha or sorting changes.
	/// </summary>
	Dictionary<string, SkeletonAnimation> _skeletonAimations = new Dictionary<string, SkeletonAnimation>();
	AnimationEffectControl _aniEffectControl = new AnimationEffectControl();

	UnitAnimationVector _unitAnimationVecor = null;
	Color _color;

	string _AnimationName { get; set; }

	/// <summary>
	/// Reads the base skeleton, so it must not be called before Init.
	/// </summary>
	public bool _IsEnable { get { return _baseSkeletonAni.enabled; } }

	public int _BaseRendererOrder { get; private set; }

	bool _running = false;
	/// <summary>
	/// Number of PauseAnimationScale calls not yet matched by ResumeAnimationScale.
	/// </summary>
	int _pauseCount = 0;



	/// <summary>
	/// Effects advance only while running, so a paused unit's fades and blinks hold their current
	/// frame.
	/// </summary>
	public void DoUpdate(float dt)
	{
		if (!_running)	return;
		
		_aniEffectControl.Update(dt);
	}

	public void Init(Actor owner, GameObject spineObject = null)
	{
		_owner = owner;
		_running = true;
		_pauseCount = 0;
		_color = Color.white;
		_skeletonAimations.Clear();
		SetupSkeletonAnimation(spineObject);
		_baseSkeletonAni = _currentSkeletonAni;
		
		InitRenderSeparator(spineObject);

		// Registering must come before SetSortingLayer, because GetAllRenderer walks only
		// registered skeletons.
		AddSkeletonAni(_currentSkeletonAni.name, _currentSkeletonAni);

		SetSortingLayer(eSortingLayerType.Unit.ToString());
		
		// Without this check, PlayAnimation would still record "standing" as the current name and
		// start weapon fallback clips on a body that cannot play it.
		if (IsExistAnimation(eUnitAnimation.standing)) {
			PlayAnimation(eUnitAnimation.standing.ToString(), true);
		}
		AddSpineAnimationEvent(owner);
	}

	public void SetupSkeletonAnimation(GameObject go)
	{
		// With no object given, the search includes inactive children.
		if (null == go) {
			_currentSkeletonAni = GetComponentInChildren<SkeletonAnimation>(true);
		} else {
			_currentSkeletonAni = go.GetComponent<SkeletonAnimation>();
		}
		InitSkeletonAnimation(_currentSkeletonAni);
	}

	void InitSkeletonAnimation(SkeletonAnimation skeletonAnimation)
	{
		BLUtils.InitSkeletonAnimation(skeletonAnimation);
	}


	public void InitRenderSeparator(GameObject go) { }

	public void ResetAnimation()
	{
		InitSkeletonAnimation(_currentSkeletonAni);
		AddSpineAnimationEvent(_owner);
	}

	void AddSpineAnimationEvent(Actor owner)
	{
		if (null == owner) return;
		// The owner is captured, so every event on any track of this skeleton state reaches that
		// actor's AnimationEvent.
		_currentSkeletonAni.state.Event += (SPINE_ANIMATION_STATE state, int trackIndex, Spine.Event e) => {
			owner.AnimationEvent(state, trackIndex, e);
		};
	}

	void AddSkeletonAni(string key, SkeletonAnimation anim)
	{
		if (!_skeletonAimations.ContainsKey(key)) {
			_skeletonAimations.Add(key, anim);
		}
	}

	public void RestoreAnimationControl()
	{
		// Only swaps the reference; no animation or time scale is applied to the base skeleton
		// again.
		_currentSkeletonAni = _baseSkeletonAni;
	}

	/// <summary>
	/// Clears effects without calling their end functions, so whatever color or alpha they last set
	/// stays until SetColor below.
	/// </summary>
	public void Setup()
	{
		_aniEffectControl.Setup();
		SetColor(Color.white);
		_AnimationName = string.Empty;
	}

	public void SetAniVector( UnitAnimationVector aniVector )
	{
		_unitAnimationVecor = aniVector;
	}

	//의존 객체 생성순서 문제로 에니메이션 컨트롤러 초기화 이후 무기를 붙인다.
	public Transform[] InitWeapon()
	{
		// Tagged transforms without a SkeletonAnimation are still returned, but the weapon control
		// skips them.
		var weapons = BLUtils.FindChildsWithTagRecursively(transform, ConstValues.Tags._weapon);
		if (null == weapons || 0 >= weapons.Length) {
			return null;
		}
		
		_weaponControl.Init(weapons);

		foreach (var sa in _weaponControl.GetSpineWeapons())
		{
			AddSkeletonAni(sa.name, sa);
			sa.GetRenderer().sortingLayerName = eSortingLayerType.Unit.ToString();
		}

		return weapons;
	}

	public void SetSortingLayer(string layerName)
	{
		var renders = GetAllRenderer();
		foreach (var render in renders) {
    	 	render.sortingLayerName = layerName;
    	}
	}

	public void SetOrderInLayer(int order, bool forceSet = false)
	{
        _BaseRendererOrder = order;
		var renders = GetAllRenderer();
		foreach (var render in renders) {
			// Keeps each renderer's offset inside the range, so relative layering between parts
			// survives. For a range of 100, a renderer at 305 keeps 5 and order 200 gives 205;
			// forceSet gives every renderer exactly 200. C# % keeps the sign, so negative orders
			// keep negative offsets.
			int renderOrder = forceSet ? 0 : render.sortingOrder % ConstValues.GraphicOrderInLayer._addOrderRange;
			render.sortingOrder = order + renderOrder;
		}
	}

	public void SetOrderInLayer(Actor owner, int addOrder)
	{
		// Places every renderer at another actor's base order plus addOrder, with base 0 when that
		// actor has no animation control.
		int baseOrder = owner._AniControl != null ? owner._AniControl._BaseRendererOrder : 0;
		SetOrderInLayer(baseOrder + addOrder, true);
	}

	public void PauseAnimationScale()
	{
		// Every call is counted, but only the first one zeroes the time scale.
		++_pauseCount;
		if (_running) {
			SetTimeScale(0f);
			_running = false;
		}
	}

	public void ResetAnimationScale()
	{
		_pauseCount = 0;
		// Running must be set before RestoreTimeScale, because GetAnimationTimeScale returns 0
		// while the owner's control is not running.
		_running = true;

		RestoreTimeScale();
	}

	public void ResumeAnimationScale()
	{
		// Ignored while running, so extra resumes cannot push the count below zero. Two pauses
		// need two resumes: the count goes 2, 1, then 0 resumes playback.
		if (_running) return;

		--_pauseCount;
		if (_pauseCount <= 0) {
			ResetAnimationScale();
		}
	}

	public void SetTimeScale(float timeScale)
	{
		_currentSkeletonAni.timeScale = timeScale;
		SetTimeScaleWeaponAll(timeScale);
	}
	
	public void RestoreTimeScale()
	{
		// The scale comes from the animation type and owner stats, not from the value passed to
		// the last PlayAnimation.
		float timeScale = GetAnimationTimeScale(GetCurrentAniname());
		SetTimeScale(timeScale);
	}


	public bool IsPlaying(eUnitAnimation ani)
	{
		return IsPlaying(ani.ToString());
	}

	public bool IsPlaying(string animationName)
	{
		string currAniName = GetCurrentAniname();
		if (string.IsNullOrEmpty(currAniName))
			return false;

		return currAniName.Equals(animationName);
	}

	private string GetCurrentAniname()
	{
		string aniName = _currentSkeletonAni.AnimationName;
		// Falls back to the name last passed to PlayAnimation when Spine reports no animation,
		// either as empty or as a "<None>" placeholder.
		if(string.IsNullOrEmpty(aniName) || aniName.Equals("<None>") || aniName.Equals("<none>"))
		{
			return _AnimationName;
		}
		return aniName;
	}
	
	public Spine.Animation FindAnimation(eUnitAnimation aniType)
	{
		return FindAnimation(_currentSkeletonAni, aniType.ToString());
	}
	public bool IsExistAnimation(eUnitAnimation aniType)
	{
		return IsExistAnimation(aniType.ToString());
	}
	public bool IsExistAnimation(string aniType)
	{
		return IsExistAnimation(_currentSkeletonAni, aniType);
	}
	private bool IsExistAnimation(SkeletonAnimation anim, string aniType)
	{
		return (FindAnimation(anim, aniType) != null);
	}
	private Spine.Animation FindAnimation(SkeletonAnimation anim, string aniType)
	{
		return anim.state.Data.SkeletonData.FindAnimation(aniType);
	}

	private SPINE_TRACK_ENTRY PlayAnimation(SkeletonAnimation anim, string animationName, bool isLoop, float timeScale = 1f, SPINE_ANIMATION_STATE.StartEndDelegate End = null )
	{
		// While paused, a new animation starts frozen and gets its real scale on resume through
		// RestoreTimeScale.
		if ( !_running ) {
			timeScale = 0.0f;
		}
		var ani = anim.state.Data.SkeletonData.FindAnimation(animationName);
		if (null == ani) return null;

		// Replaces whatever runs on track 0; loop and time scale are also written to the
		// component.
		var entry = anim.state.SetAnimation(0, animationName, isLoop);
		anim.loop = isLoop;
		anim.timeScale = timeScale;
		// The delegate is added to this track entry only, so it fires when this animation ends.
		entry.End += End;

		anim.Update();
		return entry;
	}

	public void PlayAnimation(string animationName, bool isLoop, float timeScale = 1f, SPINE_ANIMATION_STATE.StartEndDelegate End = null)
	{
		// Recorded even when the body lacks the clip: the body keeps its old animation, and
		// weapons still fall back to "default" or "weapon".
		_AnimationName = animationName;
		PlayAnimation(_currentSkeletonAni, animationName, isLoop, timeScale, End);
		PlayWeaponAnimation(animationName, isLoop, timeScale );
	}

	public void AddAnimation(string animationName, bool isLoop, float timeScale = 1f, SPINE_ANIMATION_STATE.StartEndDelegate End = null)
	{
		// Queues after the current track 0 entry, and weapons follow only if the body found the
		// clip; unlike PlayAnimation, the remembered name is not updated.
		var entry = AddAnimation(_currentSkeletonAni, animationName, isLoop, timeScale, End);
		if (null != entry) {
			AddWeaponAnimation(animationName, isLoop, timeScale);
		}
	}

	private SPINE_TRACK_ENTRY AddAnimation(SkeletonAnimation anim, string animationName, bool isLoop, float timeScale = 1f, SPINE_ANIMATION_STATE.StartEndDelegate End = null ) {
		if ( !_running ) {
			timeScale = 0.0f;
		}
		var ani = anim.state.Data.SkeletonData.FindAnimation(animationName);
		if (null == ani) return null;

		var entry = anim.state.AddAnimation(0, animationName, isLoop, 0f);
		anim.loop= isLoop;
		anim.timeScale = timeScale;
		entry.End += End;
		return entry;
	}

	public bool IsEndAmimationEffectAll()
	{
		return _aniEffectControl.IsEndAll();
	}

	public void StopAnimationEffectAll()
	{
		_aniEffectControl.StopAll();
	}

	public void FadeTo(float alpha, float duration, float delay = 0f)
	{
		// Starts from the current skeleton's alpha, but each frame writes alpha to every
		// registered skeleton.
		float start = _currentSkeletonAni.skeleton.A;
		AddEffect(new AnimationEffectFade(this, duration, start, alpha, delay));
	}

	public void FadeLoop(float startAlpha, float endAlpha, float duration, float tick, float delay = 0f)
	{
		AddEffect(new AnimationEffectFadeLoop(this, duration, startAlpha, endAlpha, delay, tick));
	}

	public void ChangeColor(Color colorTo, float duration, float delay = 0f)
	{
		// Starts from the last color given to SetColor, which may differ from the skeletons'
		// actual color after alpha-only changes.
		AddEffect(new AnimationEffectColor(this, duration, _color, colorTo, delay, 0f));
	}

	public void Blink(float duration, Color endColor, float tick = 0.1f, float delay = 0f)
	{
		AddEffect(new AnimationEffectBlink(this, duration, endColor, delay, tick));
	}

	public void Blink(float duration, Color startColor, Color endColor, float tick, float delay = 0f)
	{
		AddEffect(new AnimationEffectBlink(this, duration, startColor, endColor, delay, tick));
	}

	public void SetAlphaAll(float alpha)
	{
		foreach (var p in _skeletonAimations) {
			// Leaves the stored color untouched, so GetColor may report a different alpha than the
			// skeletons show.
			p.Value.skeleton.A = alpha;
		}
	}

	public void SetColor(Color color)
	{
		_color = color;
		foreach (var p in _skeletonAimations) {
			// Overwrites alpha as well, undoing any earlier SetAlphaAll.
			p.Value.skeleton.SetColor(color);
		}
	}

	public void SetSkin(string skinName)
	{
		_currentSkeletonAni.skeleton.SetSkin(skinName);
	}

	private void AddEffect(AnimationEffect effect)
	{
		_aniEffectControl.Add(effect);
	}

	public Vector3 GetAnimationPushVector(int index)
	{
		if (_unitAnimationVecor == null)
			return Vector3.zero;

		return _unitAnimationVecor.GetAniVector(UnitAnimationVector.eAniMoveType.push, index);
	}

	public Vector3 GetAnimationMovingVector(int index)
	{
		if (_unitAnimationVecor == null)
			return Vector3.zero;

		return _unitAnimationVecor.GetAniVector(UnitAnimationVector.eAniMoveType.move, index);
	}

	/// <summary>
	/// Builds a new array on each call from the main and submesh renderers of all registered
	/// skeletons, skipping null renderers.
	/// </summary>
	public Renderer[] GetAllRenderer()
	{
		List<Renderer> renderers = new List<Renderer>();

		foreach (var v in _skeletonAimations.Values) {
			Renderer render = v.GetRenderer();
			if (render != null) {
				renderers.Add( render );
			}

			var submeshRenders = v.GetSubmeshRenderers();
			if( submeshRenders != null )
			{
				foreach( var submeshRender in submeshRenders )
				{
					var subRender = submeshRender.GetRenderer();
					if( subRender != null )
					{
						renderers.Add( subRender );
					}
				}
			}
		}

		return renderers.ToArray();
	}

	public GameObject GetSpineObject()
	{
		// Always the base skeleton, even while another one is current.
		return _baseSkeletonAni.gameObject;
	}

	public Color GetColor()
	{
		return _color;
	}

	public float GetCurrentAnimationPlaytime()
	{
		float duration = 0f;
		if (null != _currentSkeletonAni.state && null != _currentSkeletonAni.state.GetCurrent(0)) {
			// EndTime of the track 0 entry divided by the component scale: EndTime 2 at scale 0.5
			// gives 4 seconds. At scale 0 the unscaled time is returned.
			duration = _currentSkeletonAni.state.GetCurrent(0).EndTime;
			float timeScale = _currentSkeletonAni.timeScale;
			if (timeScale != 0f) {
				duration /= timeScale;
			}
		}
		return duration;
	}

	public float GetAnimationPlayTime(eUnitAnimation ani)
	{
		// The clip must exist on the current skeleton, because the lookup result is used directly.
		float duration = FindAnimation(ani).Duration;
		float timeScale = _currentSkeletonAni.timeScale;
		if (timeScale != 0f) {
			duration /= timeScale;
		}
		return duration;
	}

	public static bool IsAttackAni(eUnitAnimation ani)
	{
		// Relies on enum order: any value from attack up to, but not including, dead counts as an
		// attack, plus jump_attack.
		return ani == eUnitAnimation.jump_attack || (eUnitAnimation.attack <= ani && ani < eUnitAnimation.dead);
	}

	public static bool IsMoveAni(eUnitAnimation ani)
	{
		return (eUnitAnimation.run == ani);
	}

	public bool IsHaveJumpAttackAni()
	{
		return IsExistAnimation(eUnitAnimation.jump_attack);
	}

	public bool IsHaveJumpSkillAni()
	{
		return IsExistAnimation(eUnitAnimation.jump_attack2) || IsExistAnimation(eUnitAnimation.jump_attack2_start);
	}

	public float GetAnimationTimeScale(string animationName)
	{
		return GetAnimationTimeScale(animationName, _owner);
	}

	public static float GetAnimationTimeScale(string animationName, Actor owner)
	{
		if (string.IsNullOrEmpty(animationName)) return 1f;

		eUnitAnimation ani = BLUtils.ParseEnum<eUnitAnimation>(animationName);
		return GetAnimationTimeScale(ani, owner);
	}

	public static float GetAnimationTimeScale(eUnitAnimation ani, Actor owner)
	{
		// Without an owner the scale is 1; a paused owner gets 0, and otherwise move, attack and
		// other clips each take their own stat-driven scale.
		if (null == owner) return 1f;

		if ( !owner._AniControl._running ) {
			return 0f;
		}

		float timeScale = 1f;

		if (IsMoveAni(ani)) {
			timeScale = GetMoveAnimationTimeScale(owner);
		}
		else if (IsAttackAni(ani)) {
			timeScale = GetAttackTimeScale(owner);
		}
		else { 
			timeScale = GetStateTimeScale(owner);
		}

		return timeScale;
	}

	public static float GetMoveAnimationTimeScale(Actor owner)
	{
		float baseMoveSpeed = owner.GetStatValue( EnumStatSlot.base_slot, eProperty.MoveSpeed );
		float currMoveSpeed = owner.GetMoveSpeed();
		// Base speed 4 and current speed 6 give 1.5; a zero base speed gives 1 rather than
		// dividing by zero.
		return baseMoveSpeed != 0f ? currMoveSpeed / baseMoveSpeed : 1f;
	}

	public static float GetAttackTimeScale(Actor owner)
	{
		return owner.GetAtkSpeed();
	}

	private static float GetStateTimeScale(Actor owner)
	{
		return owner.GetStateTimeScale();
	}

	private bool IsWeaponNullOrEmpty()
	{
		return (_weaponControl == null || _weaponControl.GetSpineWeapons().Count == 0);
	}

	private void PlayWeaponAnimation(string animationName, bool isLoop, float timeScale)
	{
		if (IsWeaponNullOrEmpty()) return;

		foreach (var sa in _weaponControl.GetSpineWeapons()) {
			if (null == sa) continue;
			string aniName = GetWeaponAniName(sa, animationName);
			if (string.IsNullOrEmpty(aniName)) continue;
			
			// Weapons get no End delegate; only the body entry reports completion.
			PlayAnimation(sa, aniName, isLoop, timeScale);
		}
	}

	private void AddWeaponAnimation(string animationName, bool isLoop, float timeScale)
	{
		if (IsWeaponNullOrEmpty()) return;

		foreach (var sa in _weaponControl.GetSpineWeapons()) {
			if (null == sa) continue;

			var aniName = GetWeaponAniName(sa, animationName);
			if (string.IsNullOrEmpty(aniName)) continue;

			AddAnimation(sa, aniName, isLoop, timeScale);
		}
	}

	private string GetWeaponAniName(SkeletonAnimation anim, string aniName)
	{
		if (IsExistAnimation(anim, aniName)) {
			return aniName;
		}
		return GetWeaponDefaultAniName(anim);
	}

	private string GetWeaponDefaultAniName(SkeletonAnimation anim)
	{
		// "weapon" is returned without checking it exists; if it is absent, PlayAnimation finds no
		// clip and the weapon keeps its current animation.
		if (IsExistAnimation(anim, "default")) {
			return "default";
		}
		return "weapon";
	}

	public void SetTimeScaleWeaponAll(float timeScale)
	{
		foreach (var sa in _weaponControl.GetSpineWeapons()) {
			sa.timeScale = timeScale;
		}
	}

	
}
