/*
 * Lets the player send a map command ping in a PVP battle. Init picks a camera, hides the ping
 * offset, creates minimap click boxes for towers and neutral mobs, and registers a network command
 * callback. Clicking a box sends the position scaled to integers, then blocks further sends for
 * _waitTime seconds. When a command arrives for a home-team unit, the ping is placed at the
 * decoded position, shown unless hidden, and plays its effect and sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataTable;

public class UIPopMapCommander : MonoBehaviour
{
	public MiniMapNotice	_targetEffect;
	public GameObject		_offset;
	public GameObject		_clickObjectPrefabs;
	public GameObject		_clickObjectParent;
	public Camera			_uiCamera;
	
	private float		_waitTime = 10f;
	private float		_durationEffect = 3f;
	private bool		_canUse;
	private bool		_hideStatus;
	private bool		_isActiveCommander;
	
	public void Init()
	{
		UIBattleInfo battleInfo	= BattleManager.GetUIBattleInfo();

		// A camera set in the inspector is kept; otherwise the battle info's UI camera is used.
		_uiCamera				= (null == _uiCamera) ? battleInfo.uiCamera : _uiCamera;
		_isActiveCommander		= false;

		_canUse = true;
		BLUtils.SetGameObjectActive(_offset, false);

		CreateClickBoxs();
		RegistCallback();
	}

	#region Create ClickBox
	public void SetupHideStatus(bool isHide)
	{
		// While a ping is active, its visibility follows the hide flag at once; otherwise the flag
		// is only stored for the next ping.
		if (_isActiveCommander)
			BLUtils.SetGameObjectActive(_offset, !isHide);

		_hideStatus = isHide;
	}

	void CreateClickBoxs()
	{
		PvpMapInfo				mapinfo		= (PvpMapInfo)GameObject.FindObjectOfType(typeof(PvpMapInfo));
		Camera					minimapCam	= mapinfo._normalMiniMapCam.GetComponent<Camera>();
		List<PVP.NetworkObject> objs	= SingletonMono<PVP.NetWorker>.Instance._Match.GetUnits();

		PvpTeamMatchRule		ruleTable	= GameData.GetTable<PvpTeamMatchRule>();
		for (int i = 0; i < objs.Count; ++i)
		{
			// Client는 N타워만 표시해 줌.
			if (objs[i]._Unit.AmITowerGroup() == false && ruleTable.IsTeamMatchNeutralMob(objs[i]._Unit._UnitName) == false)
				continue;

			GameObject			obj		= NGUITools.AddChild(_clickObjectParent, _clickObjectPrefabs);
			MiniMapClickObject	box		= obj.GetComponent<MiniMapClickObject>();
			box.Setup(i, BLUtils.GetCamToCamMovePosition(minimapCam, objs[i]._Position, _uiCamera), OnClickTarget);
		}
	}

	public void CreateDominationTowerClickBoxs()
	{
		PvpMapInfo					mapinfo		= (PvpMapInfo)GameObject.FindObjectOfType(typeof(PvpMapInfo));
		Camera						minimapCam	= mapinfo._normalMiniMapCam.GetComponent<Camera>();
		PVP.DominationMapControl	mapControl	= SingletonMono<PVP.NetWorker>.Instance._Match._MapControl as PVP.DominationMapControl;

		foreach(PVP.Tower tower in mapControl._Towers)
		{
			GameObject			obj		= NGUITools.AddChild(_clickObjectParent, _clickObjectPrefabs);
			MiniMapClickObject	box		= obj.GetComponent<MiniMapClickObject>();
			// Domination towers use their UID as the box id instead of a list index.
			box.Setup((int)tower._UID, BLUtils.GetCamToCamMovePosition(minimapCam, tower._Transform.position, _uiCamera), OnClickTarget);
		}
	}
	#endregion

	#region Send Command
	public void OnClickTarget(Vector3 pos)
	{
		SendMyCommand(pos);
	}


	void SendMyCommand(Vector3 position)
	{
		if (_canUse == false)
			return;

		// The flag is cleared before sending, so clicks during the cooldown are dropped until
		// UpdateTime sets it back.
		_canUse = false;
		StartCoroutine(UpdateTime());
		// Coordinates are sent as truncated thousandths: x 0.4567 becomes 456 and is decoded later
		// as 0.456.
		SingletonMono<PVP.NetWorker>.Instance.CN_Command((int)(position.x * 1000), (int)(position.y * 1000));
	}


	IEnumerator UpdateTime()
	{
		yield return new WaitForSeconds(_waitTime);
		_canUse = true;
		yield return true;
	}

	void ActiveCommandPing(Vector3 position)
	{
		_isActiveCommander = true;

		BLUtils.SetGameObjectActive(_offset, !_hideStatus);
		_offset.transform.position = position;
		_targetEffect.Active(_durationEffect);
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.MiniMapCommandPing);
	}
	#endregion

	private void RegistCallback()
	{
		SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Set(PVP.CallbackName.OnCommand, (result) =>
		{
			PVP.CommandData commandData	= (PVP.CommandData)result;
			if (IsHomePlayer(commandData.uID))
			{
				// Only x and y are decoded, so the ping position has a z of zero.
				Vector2		pos	= new Vector2(commandData.x * 0.001f, commandData.y * 0.001f);
				ActiveCommandPing(pos);
			}
		});
	}

	/// <summary>
	/// Returns the unit only if the id is found and the unit is on the home team, else null; the
	/// callback treats a non-null result as true.
	/// </summary>
	Unit IsHomePlayer(int uID)
	{
		PVP.NetworkObject obj	= SingletonMono<PVP.NetWorker>.Instance._Match.Find((ushort)uID);

		if (null == obj || obj._Unit._UnitTeamType != eTeamType.home)
			return null;

		return obj._Unit;
	}
}
