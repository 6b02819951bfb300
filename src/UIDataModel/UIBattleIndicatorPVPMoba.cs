/*
 * Off-screen marker for the PVP MOBA mode. Hero units get the nickname, emotion, team outline,
 * score counter and HP bar color, while other units are hidden at setup and never shown by
 * ShowIndicator. The viewport check runs only for units on the viewer's team. The rank sprite is
 * hidden, but HP updates run for every unit.
 */
using UnityEngine;
using UIDataModel;

namespace UIDataModel
{
	public class UIBattleIndicatorPVPMoba : UIBattleIndicator
	{

		public UILabel _labelNickName;
		public UISlider _sliderHp;
		public UISprite _sprHpForground;

		public UITweenScore _tweenScore;

		public UISprite _sprRanking;


		public override void Set(Unit playerUnit, Unit owner, Camera uiCam)
		{
			base.Set(playerUnit, owner, uiCam);

			this._sprRanking.gameObject.SetActive(false);

			// Only heroes get the labeled setup; every other unit type is treated as a minion and
			// hidden.
			if (owner._UnitType == eUnitType.hero)
				SetPlayer(owner);
			else
				SetMinion(owner);

			this.StartCoroutine(UpdateHp());
		}

		public override void ShowIndicator()
		{
			// Non-hero units stay hidden even when something asks to show them.
			if(_owner._UnitType == eUnitType.hero)
				base.ShowIndicator();
		}

		public override void HideIndicator()
		{		
			base.HideIndicator();
		}


		private void SetMinion(Unit owner)
		{
            // 컨트롤 타워
            HideIndicator();
		}

		private void SetPlayer(Unit owner)
		{
			SetNickName(owner);

			this._emotion.Init();

			SetTeamColor(owner);

			this._tweenScore.Init();
			
			SetHpColor(owner, this._sprHpForground);
		}


		public override void SetScore(int score)
		{
			this._tweenScore.StartCounter(score);
		}

		public override void SetRanking(int ranking)
		{
			string rank = string.Format("rank_{0}", ranking);
			BLUtils.NGUISpriteChange(this._sprRanking, rank);
		}
		
		
		
		public void PlayEmotion(EmotionManager.EmotionType emotion)
		{
			this._emotion.PlayAnimation(emotion);			
		}



		private void SetNickName(Unit owner)
		{
			this._labelNickName.text = owner._UnitNickName;
		}



		// Hp 표시 게이지 제공.
		protected override UISlider GetHpSlider()
		{
			return this._sliderHp;
		}


		public override bool IsOutMineViewPort(Unit target)
		{
			// 넘는지 판정
			Vector3 vec = target.ConvertCameraViewport();
			
			return ( vec.x < 0 || vec.x > 1 ||
					 vec.y < 0 || vec.y > 1 );
		}

		protected override bool IsNeedCheckViewPort()
		{
			// Adds a team check: only markers for teammates are updated, so enemies off screen get
			// no edge marker.
			return base.IsNeedCheckViewPort() &&
				this._playerUnit._UnitTeamColor == _owner._UnitTeamColor;
		}

	}
}
