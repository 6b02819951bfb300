/*
 * Shows an edge-of-screen marker for another unit that has left the camera view. Set stores the
 * viewer, the tracked unit and the UI camera, hides the marker and sets the face icon. While the
 * component is enabled, a coroutine checks the tracked unit every 0.5 s. It hides the marker when
 * the unit is dead or on screen; otherwise it shows it, rotated toward the unit and clamped inside
 * the screen edges. Derived classes supply an HP slider through GetHpSlider and run UpdateHp.
 */
using System.Collections;
using UIDataModel;

namespace UIDataModel
{
	using UnityEngine;

	public class UIBattleIndicator : MonoBehaviour
	{
		public Unit _owner { get; set; }

		public GameObject baseOffset;			// 컨텐츠 기준점
		public Transform rotation;				// 회전값(다른 오브젝트 방향으로 표시)

		public UISprite sprFace;				// 얼굴
		public GameObject invisibleControll;	// 캐릭터 눈에 보일 경우 해당 오브젝트 끌것

		public UISprite _sprIndicator;			// 하단 hp 뒷배경 스프라이트.

		public Emotion _emotion;

		protected Unit _playerUnit;
		protected Camera _uiCam;

		/// <summary>
		/// Assigned in Set, so UpdateHp should only start after Set.
		/// </summary>
		private WaitForSeconds _hpUpdateDelay;
		private WaitForSeconds _viewPortUpdateDelay = new WaitForSeconds(0.5f);

		public virtual void Set(Unit playerUnit, Unit owner, Camera uiCam)
		{
			this._uiCam = uiCam;

			this._playerUnit =  playerUnit;		// 화면에 보여지는 사람.
			this._owner =       owner;			// 대상
			
			baseOffset.SetActive(false);	// 기준점 제거

			SetFace(owner);

			SetHpupdateDelay();

		}

		protected virtual void SetHpupdateDelay()
		{
			this._hpUpdateDelay = new WaitForSeconds(UIManager._UpdateInterVal);
		}

		void OnEnable()
		{
			// OnEnable can run before Set; the loop then skips its checks because
			// IsNeedCheckViewPort sees no owner.
			this.StartCoroutine("CheckAiPlayerInViewPort");
		}

		void OnDisable()
		{
			this.StopCoroutine("CheckAiPlayerInViewPort");
		}

		protected void SetHpColor(Unit owner, UISprite spr)
		{
			BLUtils.NGUISpriteChange(spr, BLUtils.GetGagueSpriteName(owner._UnitTeamType));
		}

		protected void SetTeamColor(Unit owner)
		{
			if (owner._UnitTeamColor == Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Red)
			{
				BLUtils.NGUISpriteChange(this._sprIndicator, "Indicator_outline_red");
			}
			else if (owner._UnitTeamColor == Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue)
			{
				BLUtils.NGUISpriteChange(this._sprIndicator, "Indicator_outline_blue");
			}
			else
			{
				BLUtils.NGUISpriteChange(this._sprIndicator, "Indicator_outline");
			}

			SetSprIndicatorDepth(owner);
		}



		public virtual void SetScore(int score)
		{

		}

		public virtual void SetRanking(int ranking)
		{

		}

		public void SetSprIndicatorDepth(Unit owner)
		{
			// 2로 하면 탑으로가서 depth가 겹침.
			SetSpriteDepth(this._sprIndicator, owner._EntityID * 2 + 11);
		}

		private void SetFace(Unit owner)
		{
			DataTable.Stats statsTable = GameData.GetTable<DataTable.Stats>();
			DataForm.BaseStats stats = statsTable.GetData(owner._UnitName);

			BLUtils.NGUISpriteChange(sprFace, stats.Hero_FaceIcon_Res);
			SetSpriteDepth(sprFace, owner._EntityID * 2 + 10);
		}
		//--------------------------------------------------------------------		
		// UnitIcon sprite depth 설정
		//--------------------------------------------------------------------
		private void SetSpriteDepth(UISprite spr, int depth)
		{
			spr.depth = depth;
		}

		//--------------------------------------------------------------------
		// UnitIcon 보여주기
		//--------------------------------------------------------------------
		public virtual void ShowIndicator()
		{
			this.invisibleControll.SetActive(true);
		}

		// UnitIcon 숨기기
		public virtual void HideIndicator()
		{
			this.invisibleControll.SetActive(false);	// all hide
		}


		// 다른 플레이어가 화면에 보이는지 체크하여 UI 보여주기
		private IEnumerator CheckAiPlayerInViewPort()
		{
			while (true)
			{

				// CheckDead hides the marker itself, so a dead owner's marker goes away even
				// though the check is skipped.
				if(IsNeedCheckViewPort() && !CheckDead())
				{
					if (true == IsOutMineViewPort( _owner ))
						ActiveIndicator();
					else
						DisActiveIndicator();
				}

				yield return _viewPortUpdateDelay;
			}
		}



		private bool CheckDead()
		{
			if( _owner.IsDead() )
			{
				DisActiveIndicator();
				return true;
			}
			return false;
		}


		// ai UnitIcon 생성
		public void ActiveIndicator()
		{
			BLUtils.SetGameObjectActive(this.baseOffset, true);

			this.SetAngel();
			this.SetPosition();
		}

		public void DisActiveIndicator()
		{
			// Calls SetActive only when a change is needed.
			if (this.baseOffset.activeSelf == true)
			{
				this.baseOffset.SetActive(false);
			}
		}

		protected virtual bool IsNeedCheckViewPort()
		{
			return null != this._owner;
		}

		// 다른 AI 플레이어가 화면에 보이는지 검사
		public virtual bool IsOutMineViewPort( Unit target )
		{
			// 넘는지 판정
			Vector3 vec = target.ConvertCameraViewport();
			
			// Viewport coordinates run from 0 to 1 on screen, so any value outside that range
			// means off screen.
			return ( vec.x < 0 || vec.x > 1 ||
					 vec.y < 0 || vec.y > 1 );
		}

		
		//--------------------------------------------------------------------
		// 각도(다른 유저가 화면 밖으로 나갈 경우 방향 표시)
		//--------------------------------------------------------------------
		private void SetAngel()
		{
			// Only x and y affect the angle: an owner straight above the player gives Atan2(1, 0)
			// = 90°.
			Vector3 dir = _owner._Position - _playerUnit._Position;
			dir.Normalize();
			
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			rotation.rotation = Quaternion.Euler(0, 0, angle);
		}

		private void SetPosition()
		{
			Vector3 viewPos = _owner.ConvertCameraViewport();

			// Keeps the marker inside the screen margins: a viewport point (1.3, 0.5) becomes
			// (0.95, 0.5) before conversion to UI world space, and z is flattened to 0.
			viewPos.x = Mathf.Clamp(viewPos.x, 0.08f, 0.95f);
			viewPos.y = Mathf.Clamp(viewPos.y, 0.1f, 0.9f);
			
			Vector3 worldPos = _uiCam.ViewportToWorldPoint (viewPos);

			this.baseOffset.transform.position =  new Vector3( worldPos.x,worldPos.y,0f );
		}


		protected virtual UISlider GetHpSlider()
		{
			return null;
		}
		
		protected IEnumerator UpdateHp()
		{
			while (true)
			{
				UISlider slider = this.GetHpSlider();
				
				if (slider != null)
				{
					// The float cast makes the division fractional, so the slider gets a 0..1
					// ratio.
					slider.value = _owner._HPCurrent / (float)_owner._HPMax;
				}
				
				yield return _hpUpdateDelay;
			}
			
		}		
	}
}
