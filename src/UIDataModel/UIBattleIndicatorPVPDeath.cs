/*
 * Off-screen marker for the PVP death mode. On top of the base setup it shows the nickname,
 * emotion, a team-colored HP bar, a score counter and a rank sprite, and it starts the HP update
 * loop. SetKillState recolors the marker for revenge or kill-streak states.
 */
using UnityEngine;

using UIDataModel;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace UIDataModel
{
	public class UIBattleIndicatorPVPDeath : UIBattleIndicator
	{


		public UILabel _labelNickName;
		public UISlider _sliderHp;

		public UITweenScore _tweenScore;

		public UISprite _sprRanking;
		public UISprite _sprHpForground;

		public UILabel _killStateLabel;		// 킬 판정 텍스트

		public override void Set(Unit playerUnit, Unit owner, Camera uiCam)
		{
			base.Set(playerUnit, owner, uiCam);

			SetNickName(owner);

			this._emotion.Init();

			SetHpColor(owner, _sprHpForground);

			this._tweenScore.Init();

			// This subclass gives UpdateHp a real slider, so the loop fills _sliderHp.
			this.StartCoroutine(UpdateHp());
		}


		public override void SetScore(int score)
		{
			this._tweenScore.StartCounter(score);
		}

		public override void SetRanking(int ranking)
		{
			// Builds the sprite name from the number, e.g. ranking 2 selects "rank_2".
			string rank = string.Format("rank_{0}", ranking);
			BLUtils.NGUISpriteChange(_sprRanking, rank);
		}

		public void SetKillState(E_KillEvent.Enum type, int count)
		{
			switch (type)
			{
				// The revenge and streak cases each set the marker tint and both label gradient
				// colors and show the label. All other states restore the normal tint and hide the
				// label.
				case E_KillEvent.Enum.Revenge:
					this._sprIndicator.color = BLUtils.HexToColorRGBA(ConstValues.UIColor._revengeIndicatorColor);
					this._killStateLabel.gameObject.SetActive(true);
					this._killStateLabel.gradientTop = BLUtils.HexToColorRGBA(ConstValues.UIColor._revengeGradientTopColor);
					this._killStateLabel.gradientBottom = BLUtils.HexToColorRGBA(ConstValues.UIColor._revengeGradientBottomColor);
					this._killStateLabel.text = DataString.GetUIString("PVP_Revenge_Targets");
					break;
				case E_KillEvent.Enum.ContinuousKill:
					this._sprIndicator.color = BLUtils.HexToColorRGBA(ConstValues.UIColor._consecutiveIndicatorColor);
					this._killStateLabel.gameObject.SetActive(true);
					this._killStateLabel.gradientTop = BLUtils.HexToColorRGBA(ConstValues.UIColor._consecutiveGradientTopColor);
					this._killStateLabel.gradientBottom = BLUtils.HexToColorRGBA(ConstValues.UIColor._consecutiveGradientBottomColor);
					// The kill count goes to the string lookup as a string, paired with a token
					// name.
					this._killStateLabel.text = DataString.GetUIString("PVP_Streaming_Kill", new string[] { "<>value<>", count.ToString() });
					break;
				case E_KillEvent.Enum.ContinuousKill_Block:
				case E_KillEvent.Enum.none:
				default:
					this._sprIndicator.color = BLUtils.HexToColorRGBA(ConstValues.UIColor._normalIndicatorColor);
					this._killStateLabel.gameObject.SetActive(false);
					break;
			}

		}



		public void PlayEmotion(EmotionManager.EmotionType emotion)
		{
			this._emotion.PlayAnimation(emotion);
		}



		private void SetNickName(Unit owner)
		{
			_labelNickName.text = owner._UnitNickName;
		}



		// Hp 표시 게이지 제공.
		protected override UISlider GetHpSlider()
		{
			return _sliderHp;
		}
	}
}
