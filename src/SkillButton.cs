/*
 * One skill slot button. Setup binds the press and release callbacks and takes the slot, icon and
 * special type from the skill data; press and release then report that slot. The other methods set
 * the icon tint, cooldown text, buff overlay and effects.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour
{
	public UISprite _icon;
	public UIButton _btn;
	
	public GameObject _specialType;
	public UILabel _labelCoolTime;
	
	public GameObject _activeEffect;
	public GameObject _specialActiveEffect;
	public GameObject _buffTypeDisAble;
	
	public GameObject _pressEffect;

	public eSkillSlot _uiPlaceSlot;
	
	[HideInInspector]
	public eSkillSlot 	_skillSlot;
	
	System.Action<eSkillSlot> _skillBtnPress;
	System.Action<eSkillSlot> _skillBtnRelease;

	public SpecialSkillBtnEffectControl _specialSkillBtEffectControl;
	
	public void Setup( SkillSystem.ActiveSkill activeSkill, System.Action<eSkillSlot> onPress, System.Action<eSkillSlot> onRelease )
	{
		_skillBtnPress = onPress;
		_skillBtnRelease = onRelease;
		
		// _skillSlot comes from the skill data, not from _uiPlaceSlot, and it is the value the
		// callbacks receive.
		_skillSlot = activeSkill._Data._Skill_Slot_Num;
		SetupSkillIcon( activeSkill._Data._Icon_Resource );
		SetupSkillSpecialType( activeSkill._Data._SkillSpecialType );
	}
	
	public void SetSkillBtnEffect( bool isShowActiveEffect, bool isShowSpeacialActiveEffect )
	{
		_activeEffect.SetActive( isShowActiveEffect );
		// The special effect may ignore a turn-off while its scale tween is still playing.
		_specialSkillBtEffectControl.Play( isShowSpeacialActiveEffect );
	}

	public void TurnOffActiveSpecialEffect(  )
	{
		_specialSkillBtEffectControl.Play( false );
	}
	
	public void SetBuffTypeActive( bool isOn )
	{
		_buffTypeDisAble.SetActive( isOn );
	}
	
	public void SetPressEffect()
	{
		_pressEffect.SetActive( false );
		// Turning the effect off before on makes it re-enable, so a repeated press starts it
		// again.
		_pressEffect.SetActive( true );
	}
	
	public void SetSkillBtnOnOff( bool isOn )
	{
		_icon.color = !isOn ? Color.grey : Color.white;
	}
	
	public void Init()
	{
		SetSkillBtnEffect( false, false );
		SetBuffTypeActive( false );
	}
	
	private void SetupSkillIcon( string skillIcon )
	{
		// An empty icon name keeps the current sprite.
		if( string.IsNullOrEmpty( skillIcon ) )
			return;
		
		BLUtils.NGUISpriteChange( _icon, skillIcon, false );
	}
	
	private void SetupSkillSpecialType( eSkillSpecialType type )
	{
		_specialType.SetActive( type == eSkillSpecialType.CC );
	}
	
	public void OnBtnPress()
	{
		if( _skillBtnPress != null )
		_skillBtnPress( _skillSlot );
	}
	
	public void OnBtnRelease()
	{
		if( _skillBtnRelease != null )
		_skillBtnRelease( _skillSlot );
	}
	
	public void SetSkillCoolTime( string text )
	{
		// A cooldown of "0" shows nothing. The text must not be null.
		_labelCoolTime.text = !text.Equals( "0" ) ? text : string.Empty;
	}
}
