/*
 * In-match emote wheel. A touch opens the panel at the touch point, dragging over an entry selects
 * it, and releasing sends the selected emote through NetWorker. Setup uses the team-match layout
 * for Warrior_Hall_Main and the death-match layout for every other mode, binds each CommunityPanel
 * table row to a slot, and registers the OnEmotion network callback. Incoming emotes from the
 * local player always play. Others play only when the row's View_Target_Idx allows the sender's
 * team, and then also reach the optional indicator callback. _panelStaus gates input: only Hide
 * lets a touch open the panel, only Show lets a release send, and Block ignores both.
 */
using System.Collections.Generic;
using DataForm;
using DataTable;
using Model;
using PVP;
using UnityEngine;
using PacketModel;

public class UIPvpCommunityPanel : MonoBehaviour
{
	public GameObject _modeTeamMatch;
	public GameObject _modeDeathMatch;
	public GameObject _baseOffset;
	public List<UIPvpCommunityPanelObject> _teamMatchObjects;
	public List<UIPvpCommunityPanelObject> _deathMatchObjects;

	private List<Communi_Panel> _panels;
	private Communi_Panel _selectedPanel;
	private eBattleModeType _battleMode;
	private ePanelStatus _panelStaus;
	private GameObject _currentPanelControll;
	private float _panelTimer = 0;
	private System.Action<int, string> _callBackIndicatorEmotion;

	private enum ePanelStatus
	{
		Wait = 0,
		Hide,
		Show,
		Block,
	}

    public void Setup(eBattleModeType mode, System.Action<int, string> callBackIndicatorEmotion = null)
    {
		Init();
		_panels = GameData.GetTable<CommunityPanel>().GetDataList(mode);
		_battleMode = mode;
		if (_battleMode == eBattleModeType.Warrior_Hall_Main)
		{
			SetupTeamMatch();
		}
		else
		{
			SetupDeathMatch();
		}
		_callBackIndicatorEmotion = callBackIndicatorEmotion;
		CBNetWorkEmotion();
	}

	private Unit FindUnit(int uID)
	{

		// Match lookups take a ushort key, so the uid is narrowed before the search.
		NetworkObject userUnitNetObj = NetWorker.Instance._Match.Find((ushort)uID);
		return userUnitNetObj != null ? userUnitNetObj._Unit : null;
	}
	private Unit FindUnit(int uID, eTeamType teamType)
	{
		NetworkObject userUnitNetObj = NetWorker.Instance._Match.Find((ushort)uID);
		// Returns the unit only if it is on the given team. The emote callback passes home for
		// ally targets and away for enemy targets.
		return userUnitNetObj == null ? null : ( userUnitNetObj._Unit._UnitTeamType == teamType ? userUnitNetObj._Unit : null );
	}
	private void CBNetWorkEmotion()
	{
		NetWorker.Instance._CallbackControl.Set(CallbackName.OnEmotion, (result) =>
		{
			var data = (EmotionData)result;
			var idx = GameData.GetTable<CommunityPanel>().GetData(data.emotion);
			eTarget target = (eTarget)idx.View_Target_Idx;
			var curUnit = FindUnit((int)data.uID );
			// The local player's own emotes play whatever the target setting is, and without the
			// indicator callback.
			if (curUnit != null && curUnit._isMine)
			{
				EmotionManager.Play(curUnit, idx.Ballon_Resource, idx.Sound_Idx);
			}
			else if (target == eTarget.all)
			{
				// curUnit may be null here. SetEmotionWithIndicator then does nothing.
				SetEmotionWithIndicator(curUnit, idx);
			}
			else if (target == eTarget.ally)
			{
				SetEmotionWithIndicator(FindUnit(data.uID, eTeamType.home),idx);
			}
			else if (target == eTarget.enemy)
			{
				SetEmotionWithIndicator(FindUnit(data.uID, eTeamType.away), idx);
			}
		});
	}
	
	void SetEmotionWithIndicator(Unit targetPlayer, Communi_Panel panelData)
	{
		// A null target, from a unit not found or on the wrong team, shows nothing.
		if (targetPlayer != null)
		{
			EmotionManager.Play(targetPlayer, panelData.Ballon_Resource, panelData.Sound_Idx);
			if (_callBackIndicatorEmotion != null)
			{
				_callBackIndicatorEmotion(targetPlayer._EntityID, panelData.Ballon_Resource);
			}
		}
	}
	private void Init()
	{
		Hide();
		_modeDeathMatch.SetActive(false);
		_modeTeamMatch.SetActive(false);
	}

	private void SetupTeamMatch()
	{
		_modeTeamMatch.SetActive(true);
		_currentPanelControll = _modeTeamMatch;
		// The loop runs over the table rows, so _teamMatchObjects needs at least as many entries
		// as the mode has rows.
		for (int i = 0; i < _panels.Count; i++)
		{
			var idata = _panels[i];
			_teamMatchObjects[i].Setup(idata, OnDragOver);
		}
	}

	private void SetupDeathMatch()
	{
		_modeDeathMatch.SetActive(true);
		_currentPanelControll = _modeDeathMatch;
		// As with the team layout, _deathMatchObjects needs at least one entry per table row.
		for (int i = 0; i < _panels.Count; i++)
		{
			var idata = _panels[i];
			_deathMatchObjects[i].Setup(idata, OnDragOver);
		}
	}

	private void Show(Vector3 showPosition)
	{
		// Each show clears the previous selection, so a release without any drag sends nothing.
		_selectedPanel = null;
		_panelStaus = ePanelStatus.Show;
		_baseOffset.SetActive(true);
		// The selected layout, not _baseOffset, is moved to the touch point.
		_currentPanelControll.transform.position = showPosition;
	}

	public void Hide()
	{
		_panelStaus = ePanelStatus.Hide;
		_baseOffset.SetActive(false);
	}



	public void OnDragOver(GameObject go)
	{
		// Expects the dragged-over object to carry the UIPvpCommunityPanelObject that Setup bound
		// this handler to.
		var obj = go.GetComponent<UIPvpCommunityPanelObject>();
		_selectedPanel = obj._panelData;
	}

	public void OnDragOut(GameObject go)
	{

		_selectedPanel = null;
	}

	private void SendCommnuityPanelCommand()
	{
		// With nothing selected, the release just closes the panel.
		if (_selectedPanel != null)
		{
			SingletonMono<NetWorker>.Instance.CN_Emotion(_selectedPanel.Comm_Idx);
		}
		Hide();
	}

	private void CheckPanelUsedCoolTime()
	{
		_panelTimer = _panelTimer + Time.deltaTime;
	}
	
	public void OnPanelTouch()
	{
		// Opening needs an active UI camera, the Hide state, and no lock reported by InputManager.
		if (UICamera.currentCamera != null && _panelStaus == ePanelStatus.Hide)
		{
			if (SingletonMono<InputManager>.Instance.IsLock() == false)
			{
				// The touch's screen position is converted to world space through the camera that
				// received the press.
				Show(UICamera.currentTouch.pressedCam.ScreenToWorldPoint(UICamera.currentTouch.pos));
			}
        }
	}

	public void OnPanelTouchRelease()
	{
		if (_panelStaus == ePanelStatus.Show)
		{
			SendCommnuityPanelCommand();
		}
	}

	public void InputBlock()
	{
		// Block changes only the state, not visibility, so touches and releases are ignored until
		// ReleaseInputBlock.
		_panelStaus = ePanelStatus.Block;
	}

	public void ReleaseInputBlock()
	{
		// Sets the Hide state directly without changing _baseOffset visibility.
		_panelStaus = ePanelStatus.Hide;
	}
}
