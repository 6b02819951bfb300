/*
 * Builds the PVP lobby popup. Setup creates one lobby entry per PVP info packet under the offset
 * object, records it in _infoList and hooks its click to onClick. It then lays out the table, sets
 * the crest side buttons and may open the season reward popup. A click runs CanEnter's checks
 * before moving to the team matching scene. UpdateBonusEvent later refreshes entries by matching
 * each packet's type index to an entry's mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UIDataModel;
using DataTable;

namespace PVP
{
	public class UIPopPvpMain : UIBaseModel
	{
		public UITable						_table;
		public GameObject					_lobbyObjectOffset;
		public List<UIDataModel.UIPvpObject> _infoList = new List<UIDataModel.UIPvpObject>();
		public UIButtonToogle				_crestManager;
		public UIButtonToogle				_crestShop;

		/// <summary>
		/// The lobby background music starts each time the object is enabled.
		/// </summary>
		private void OnEnable()
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Lobby);
		}


		public virtual void Setup()
		{
			_infoList.Clear();
			foreach( PacketModel.PvpInfoList packet in QueryData._Pvp._pvpInfoList )
			{
				GameObject obj = BLUtils.CreateGameObjectWithParent( _lobbyObjectOffset, ConstValues.ResName._resPVPLobbyObject);
				UIPvpObject uiobj = obj.GetComponent<UIPvpObject>();
				uiobj.Set( packet );
				_infoList.Add(uiobj);

				UIEventListener.Get(obj).onClick += onClick;
			}

			// Reposition runs after all entries are added so the table lays out the full set.
			_table.Reposition();

			SetSideButton();
			SetLobbyReward();
		}

		protected virtual void SetLobbyReward()		// 시즌 보상 처리. (시즌 공개 콘텐츠 확장은 이 클래스를 override 후, 처리한다.)
		{
			// The popup opens only when all three hold: the season reward check flag is not 1, and
			// the previous season's tier and rank are both above zero.
			bool	isRewardPopupOn		= (QueryData._Pvp._pvpLeageueReceiveCheck.season_reward_check != 1);
			isRewardPopupOn				= isRewardPopupOn && (QueryData._Pvp._pvpLeagueBeforeMineInfo.before_season_tier > 0);
			isRewardPopupOn				= isRewardPopupOn && (QueryData._Pvp._pvpLeagueBeforeMineInfo.before_season_rank > 0);
			if (isRewardPopupOn)
			{
				GameObject				obj		= BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPVPLobbyRewardPop);
				UIPvpSeasonRewardPopup	ui		= obj.GetComponent<UIPvpSeasonRewardPopup>();
				ui.Setup(QueryData._Pvp._pvpLeagueBeforeMineInfo);
			}
		}


		public virtual void onClick(GameObject go)
		{
			UIPvpObject uipvp = go.GetComponent<UIPvpObject>();
			if( CanEnter( uipvp ) == false )
				return;

			// Type index 650 moves to the free-match attack/defense scene; any other index moves
			// to the league attack/defense scene.
			if (uipvp._Info.Pvp_Type_Idx == 650)
				UIManager._Instance.MovePVPTeamMatchingScene(eBattleModeType.Warrior_Hall_FreeMatch_AttDef, true, 0);
			else			
				UIManager._Instance.MovePVPTeamMatchingScene(eBattleModeType.Warrior_Hall_League_AttDef, true, 0);
		}

		public bool CanEnter(UIPvpObject comp)
		{
			// Checks run in order: level, open time, play count, season. The first failure shows
			// its notice and returns false; the season check shows no notice here.
			if( QueryData._Pvp.IsContentLevelOpen(comp._Info) == false)
			{
				CreatePopNotice.NotEnoughContentLv(comp._ContentOpenLv);
				return false;
			}

			if( QueryData._Pvp.IsOpenTime(comp._Info) == false)
			{
				CreatePopNotice.NotOpenTimePVP();
				return false;
			}

			if( false == QueryData._Pvp.IsEnoughCount(comp._Info) )
			{
				BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Pvp_Enter_Playcnt_Error"));
				return false;
			}

			if (QueryData._Pvp.CanEnterSeasonContent(comp._Info) == false)		// 시즌 미개장 콘텐츠 확장은 QueryData를 상속하여 override 한다.
				return false;

			return true;
		}

		private eBattleModeType GetPVPMode(int pvpTypeIndex)
		{
			switch( pvpTypeIndex )
			{
			case 640		: return eBattleModeType.Warrior_Hall_League_AttDef;
			case 530		: return eBattleModeType.Arena_DeathMatch;
			default			: return eBattleModeType.Arena_TagMatch;
			}
		}


		public void UpdateBonusEvent()
		{
			foreach (var packetInfo in QueryData._Pvp._pvpInfoList)
			{
				// Entries are matched by casting their mode to int; packets with no matching entry
				// are skipped.
				UIPvpObject uiObject	= _infoList.Find(o => (int)o._mode == packetInfo.Pvp_Type_Idx);
				if (null != uiObject)
					uiObject.UpdateBonusEvent();
			}
		}

		protected virtual void SetSideButton()
		{
			_crestManager.Setup(BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Rune_Main));
			_crestShop.Setup(BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Rune_Main));
		}

		public virtual void OnClickCrestManager()
		{
			SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Rune_Main, null);
		}

		public virtual void OnClickCrestStore()
		{
			// The shop is created only inside the server reply callback and is handed Hide as its
			// argument.
			Network.ServerControl._RealServer.RuneInfo((result) =>
			{
				UIManager._Instance.CreateSlateShop(Hide);
			});
		}

		public void OnClickLockCrestManager()
		{
			BLUtils.CreateContentTeamLevelLowWarning(eBattleModeType.Rune_Main);
		}
	}
}
