/*
 * Grid item showing one hero's face icon and star grade from QueryForm.HeroInfoData. Binding
 * stores the data and rebuilds both parts, returning 0 as the unique index for every item. The
 * icon name comes from hero_seq cast to eUnitName and title-cased, with suffix _1 when
 * QueryData._HeroInfo finds that hero and _3 otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UIDataModel
{
	public class UI_Element_HeroBookHeroSmall : UIGridBaseItem
	{
		public UISprite _sprFaceIcon;

		public UISprite _sprFaceDisable;

		[HideInInspector]
		public QueryForm.HeroInfoData _data;

		public List<GameObject> _sprStarList = new List<GameObject>();

		#region implemented abstract members of UIGridBaseItem

		public void OnDestroy()
		{

		}

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			return SetData(data as QueryForm.HeroInfoData);
		}

		#endregion implemented abstract members of UIGridBaseItem

		public long SetData(QueryForm.HeroInfoData data)
		{
			this._data = data;

			SetUpUI();

			return 0;
		}

		void SetUpUI()
		{
			SetHeroFaceIcon();
			SetStarGrade();
		}

		void SetHeroFaceIcon()
		{
			if (_data == null) return;

			// isExist is true when the lookup by hero_seq finds an entry, and it selects the icon
			// variant.
			QueryForm.HeroInfoData data = QueryData._HeroInfo.FindHeroInfoUnitName(_data._heroInfo.hero_seq);

			bool isExist = (data != null);

			BLUtils.SetHeroIconSprFromAssetBundle(_sprFaceIcon, GetHeroSpriteName(_data._heroInfo.hero_seq, isExist));
		}

		string GetHeroSpriteName(int unitSeq, bool isExist)
		{
			string unitName;

			eUnitName unitType = (eUnitName)unitSeq;

			unitName = unitType.ToString();
			unitName = ToTitleCase(unitName); 

			string retIconName = string.Empty;

			if (isExist)
			{
				retIconName = string.Format("hero_icon_{0}_1", unitName);
			}
			else
			{
				retIconName = string.Format("hero_icon_{0}_3", unitName);
			}

			return retIconName;
		}

		/// <summary>
		/// Uses the current culture's TextInfo: the first letter of each word is upper-cased and
		/// the rest lower-cased, except words already all upper case, which stay as they are.
		/// </summary>
		string ToTitleCase(string text)
		{
			System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.TextInfo textInfo = cultureInfo.TextInfo;

			return textInfo.ToTitleCase(text);
		}

		void SetStarGrade()
		{
			BLUtils.SetStarGrade(_sprStarList, _data._heroInfo.hero_star);
		}
	}
}
