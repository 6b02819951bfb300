/*
 * Grid item for one hero book buff step: it fills the step number, title and effect labels and
 * turns on one state object for the buff's current state. SetData returns HeroBook_Idx, which
 * becomes the item's unique index in UIBaseGrid. Each bind also finds the detail popup, whose
 * ReSetBuffListGrid runs after the complete button's server save returns.
 */
using UnityEngine;
using Model;

namespace UIDataModel
{
	public class UI_Element_HeroBook_Buff : UIGridBaseItem
	{
		/// <summary>
		/// Indexes into _label; max is the number of label slots.
		/// </summary>
		public enum eLabel
		{
			title,
			info,
			stepNum,
			max
		}

		[HideInInspector]
		public Model.HeroBookBuff _data;

		public UILabel[] _label;
		public GameObject[] _object;

		private UI_Pop_HeroBookDetail _popHeroBookDetail;

		public void OnDestroy()
		{

		}

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			return SetData(data as Model.HeroBookBuff);
		}

		public long SetData(Model.HeroBookBuff data)
		{
			this._data = data;
			SetUpUI();
			return _data.HeroBook_Idx;
		}

		void SetUpUI()
		{
			SetLabel();
			SetObject();
			SetHeroPopDetail();
		}

		void SetHeroPopDetail()
		{
			// Looked up on every bind, so the reference follows whichever detail popup is in the
			// scene.
			_popHeroBookDetail = UnityEngine.GameObject.FindObjectOfType<UI_Pop_HeroBookDetail>();
		}

		void SetLabel()
		{
			_label[(int)eLabel.stepNum].text = string.Format("{0}{1}", _data.HeroBook_Idx, DataString.GetUIString("common_interval"));
			_label[(int)eLabel.title].text = DataString.GetUIString("HeroBook_HeroBuff_Step_Memo",
				"<>value<>", _data.StarGrade_Cnt.ToString());
			_label[(int)eLabel.info].text = BLUtils.GetHeroBookBuffString(_data.Skill_Idx, _data.Skill_Val);
		}

		void SetObject()
		{
			eHeroBookBuffState buffState = QueryData._HeroBookBuffInfo.GetBuffState(_data);

			// _object is indexed by eHeroBookBuffState; all three are turned off before the
			// current state's object is shown.
			_object[(int)eHeroBookBuffState.Need].SetActive(false);
			_object[(int)eHeroBookBuffState.Complete].SetActive(false);
			_object[(int)eHeroBookBuffState.Ready].SetActive(false);

			_object[(int)buffState].SetActive(true);
		}

		public void OnClickComplete()
		{
			Network.ServerControl._RealServer.HeroBookBuffSave((string result) =>
			{
				_popHeroBookDetail.ReSetBuffListGrid(_data.HeroBook_Idx);
			}, _data.HeroBook_Idx);
		}
	}
}
