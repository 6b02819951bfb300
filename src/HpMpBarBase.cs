/*
 * Base for a unit's HP bar that subclasses extend through the empty virtual hooks for level,
 * nickname, buffs, MP and EXP. Init must run first. It stores the unit and sort order, lets a
 * subclass set up buff icons, assigns widget depths and caches the FollowTarget component that
 * Show and Hide switch on and off. Hide and ReCicleReady park the bar for reuse by moving it away
 * and disabling following. Show only re-enables following and does not restore the position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HpMpBarBase : MonoObject {

    /// <summary>
    /// One widget with its depth offset inside the bar; SetSortOrder turns the offset into a final
    /// depth.
    /// </summary>
    [Serializable]
	public struct SortObject
    {
        public UIWidget _widget;
        public int sortOrder;
    }

	public UISlider _hpSlider;

	public UISprite _spriteForground;
	public UISprite _spriteDameage;

	public GameObject _activeControll;

	public float _buffDebuffGap = 10f;

	public List<UITweenSlider> _tweensSliders;

	/// <summary>
	/// Cached in Init, so calling Show or Hide before Init throws a NullReferenceException.
	/// </summary>
	private FollowTarget _followTarget;

	protected Unit _unit;
	protected int _sortOrder;

	public List<SortObject> _sortList;

	public virtual void Init(Unit unit, int sortOrder)
	{
		_sortOrder = sortOrder;
		_unit = unit;
		// Runs after the unit is stored, so an override can already read _unit.
		InitBuffIcons();
		SetSortOrder(sortOrder);
		_followTarget = gameObject.GetComponent<FollowTarget>();
	}

	public void TweenInit()
	{
	}

	public void TweenReStart()
	{
	}

	private void SetSortOrder(int startSortOrder)
	{
		if (_sortList != null && _sortList.Count > 0)
		{
			int objCount = _sortList.Count;
			int startSortNo = GetStartSortNo();
			for (int i = 0; i < objCount; ++i)
			{
				// Each bar gets a block of objCount depths. Example: 3 widgets, start number 100,
				// widget offset 2 and bar sort order 4 give 100 + 2 + 3 * 4 = 114. Bars with
				// consecutive sort orders don't share depths as long as offsets stay below the
				// widget count.
				_sortList[i]._widget.depth = startSortNo + _sortList[i].sortOrder + objCount * startSortOrder;
			}
		}
	}

	/// <summary>
	/// Base added to every widget depth; subclasses raise it to place their bars above others.
	/// </summary>
	protected virtual int GetStartSortNo()
	{
		return 0;
	}

	public void SetTeamColor(string sprName)
	{
		BLUtils.NGUISpriteChange(_spriteForground, sprName, false);
	}

	public void SetDameageColor(string sprName)
	{
		BLUtils.NGUISpriteChange(_spriteDameage, sprName, false);
	}

	public void Show()
	{
		_followTarget.enabled = true;
	}

	public void Hide()
	{
		// Moves the bar to a fixed distant local position and stops following.
		gameObject.transform.localPosition = new Vector3(-200000f, -200000f, 0f);
		_followTarget.enabled = false;
	}

	/// <summary>
	/// Resets HP to full before hiding, so a reused bar starts full.
	/// </summary>
	public void ReCicleReady()
	{
		_hpSlider.value = 1f;
		Hide();
	}

	public GameObject GetGameObject()
	{
		return gameObject;
	}
	public void SetFollowTargetPosition(Vector2 pos)
	{
		// Fetches the component again instead of using the cached field, so this also works before
		// Init.
		GetComponent<FollowTarget>()._offset = pos;
	}

	public float GetHpSliderValue()
	{
		return _hpSlider.value;
	}
	public virtual void SetHpSlider(float value)
	{
		_hpSlider.value = value;
	}
	public virtual void InitBuffIcons()
	{

	}

	public virtual void RemoveEndBuffIcon(Unit unit)
	{

	}

	public virtual void SetBuffIcons(Unit unit)
	{

	}
	public virtual void SetExpBackgroundColor(Color color)
	{

	}
	public virtual void SetNickNameColor(Color color)
	{

	}
	public virtual void SetNickNameOutLineColor(Color color)
	{

	}
	public virtual void SetNickNameBackgroundColor(Color color)
	{

	}
	public virtual void ShowPlatformMark()
	{

	}
	public virtual void HidePlatformMark()
	{

	}
	public virtual void SetNickName(string nickName)
	{

	}


	public virtual void SetKillInfo(Share.Standard.NGame.NLogic.NBattleInfo.E_KillEvent.Enum type, int count = 0)
	{
		
	}

	public virtual void SetLevel(int level)
	{
		
	}


	public virtual void SetRanking(int ranking)
	{

	}

	public virtual void SetMpSlider(float value)
	{
			
	}

	public virtual void SetExpSlider(float value)
	{
	}

}
