/*
 * Fills one big hero card in a grid from the UIUnitData in _data: the name label, face icon, star
 * grade, promotion badge, tier, role and element icons, a notification badge and an in-slot
 * marker. SetUpUI reads every value from _data, so _data has to be set before it is called.
 * Whether the hero is owned decides which of the _enable and _disable roots is shown. The tier,
 * role and element icons are written into both roots' sprite arrays, so they are correct whichever
 * root is active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
	public class UI_Element_HeroBigBase : UIGridBaseItem
	{
		public UILabel _lblName;
		public UISprite _sprFaceIcon;
		public UISprite _sprPromotionRect;
		public UISprite _sprPromotionLv;
		
		/// <summary>
		/// Slot 0 holds the tier icon, 1 the role icon and 2 the element icon, so this array and
		/// _disableInfos each need at least three entries.
		/// </summary>
		public UISprite[] _ableinfos;
		public UISprite[] _disableInfos;

		public UnityEngine.GameObject _enable;
		public UnityEngine.GameObject _disable;
		public UnityEngine.GameObject _noti;

		public UnityEngine.GameObject _heroSlotIn;		

		[HideInInspector]
		public UIUnitData _data;
		public List<GameObject>  _sprStarList = new List<GameObject>();

		/// <summary>
		/// _data has to be assigned first, because every step here reads one of its fields.
		/// </summary>
		public virtual void SetUpUI()
		{
			SetExist(_data._name);
			SetHeroName(_data._name);
			SetHeroFaceBigIcon(_data._name);
			BLUtils.SetStarGrade(_sprStarList, _data._starIdx);
			SetPromotion(_data._promotion);

			SetTierIcon(_data._Tier);
			SetElementIcon(_data._Element);
			SetHeroRoleIcon(_data._Role);
			SetNoti(_data._IsNoti);
			SetHeroInSlotStatus(_data._isSaveSlotHero, _data._doNotDisplayEnterMark);
		}

		public void SetHeroInSlotStatus(bool isInSlot, bool doNotDisplay)
		{
			// The marker is shown only for a saved-slot hero whose _doNotDisplayEnterMark is
			// false; that flag hides it even when the hero is in the slot.
			BLUtils.SetGameObjectActive(_heroSlotIn, isInSlot && !doNotDisplay);
		}

		private void SetNoti(bool isNoti)
		{
			BLUtils.SetGameObjectActive(_noti, isNoti);			
		}

		private void SetExist(eUnitName unitName)
		{
			// The two roots always get opposite states, so exactly one of them is visible.
			_enable.SetActive(IsExist(unitName));
			_disable.SetActive(!IsExist(unitName));
		}		

		private void SetTierIcon(eUnitTier tier)
		{
			BLUtils.SetupTierSpr(_ableinfos[0], tier);
			BLUtils.SetupTierSpr(_disableInfos[0], tier);
		}

		private void SetElementIcon(eUnitElement element)
		{
			BLUtils.SetupElementSpr(_ableinfos[2], element);
			BLUtils.SetupElementSpr(_disableInfos[2], element);
		}

		private void SetHeroRoleIcon(eUnitRole role)
		{			
			BLUtils.SetupHeroRoleIcon(_ableinfos[1], role);
			BLUtils.SetupHeroRoleIcon(_disableInfos[1], role);			
		}

		public void SetPromotion(ePromotion promotion)
		{
			BLUtils.SetHeroPromotionBigFromAssetBundle(_sprPromotionRect, _sprPromotionLv, promotion);
		}

		public bool IsExist(eUnitName unitName)
		{
			return BLUtils.IsExistHero((int)unitName);
		}

		private void SetHeroName(eUnitName unitName)
		{
			_lblName.text = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, (int)unitName);
		}

		private void SetHeroFaceBigIcon(eUnitName unitName)
		{
			BLUtils.SetHeroFaceBigIcon((int)unitName, _sprFaceIcon);
		}
	}
}
