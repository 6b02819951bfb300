/*
 * Survival variant of the unit creator: Init spawns leader player units and an enemy at _targetPos
 * instead of the base hero spawn. CreatePlayerUnit destroys the previous players and respawns the
 * list. CreateEnemyUnit removes the previous enemy. It then either shows a dead-hero effect when
 * the last stage is cleared or spawns the leader enemy facing left. Move walks the players toward
 * _targetPos.
 */
using System;
using System.Collections.Generic;
using PacketModel;
using QueryForm;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIUnitCreator_Survival : UIUnitCreator
{
	public GameObject _targetPos;
	public List<eUnitName> _leaderChar = new List<eUnitName>();

	private GameObject _heroDeadEff;
	private Unit _enemyUnit;
	/// <summary>
	/// This is the vertical offset of the dead-hero effect below the target position.
	/// </summary>
	private float _deadPosition = -0.2f;

	public override void Init()
	{
		CreatePlayerUnit( _leaderChar);
		CreateEnemyUnit();
	}
	public void Move()
	{
		ApprochToTarget(_targetPos.transform);
	}

	public void CreatePlayerUnit(List<eUnitName> unitList)
	{
		// The players are destroyed before Init_PropertySet clears the list, so no unit is left
		// unreferenced.
		for(int i = 0; i < _listPlayers.Count; i++)
		{
			Destroy(_listPlayers[i].GetGameObject());
		}

		Init_PropertySet();
		CreatUnit(unitList, Vector3.zero);
	}

	public void CreateEnemyUnit()
	{
		if (_enemyUnit != null)
		{
			Destroy(_enemyUnit.GetGameObject());
		}

		if (QueryData._SurvivalInfo.IsLastStageClear())
		{			
			// The effect is created once and parented here, then only toggled active on later
			// calls.
			if (_heroDeadEff == null)
			{
				_heroDeadEff = ResourceManager.CreateGameObject("ingame_effect_common"
					, ConstValues.EffectCommon._effHeroDead, true);
				_heroDeadEff.transform.position = new Vector3(
					_targetPos.transform.position.x, _targetPos.transform.position.y + _deadPosition 
					, _targetPos.transform.position.z);
				_heroDeadEff.transform.parent = gameObject.transform;
			}
			else
			{
				_heroDeadEff.SetActive(true);
			}
		}
		else
		{
			if (_heroDeadEff != null)
			{
				_heroDeadEff.SetActive(false);
			}

			QueryForm.HeroInfoData infoData = QueryData._SurvivalInfo.GetLeaderEnemyHeroInfoData();

			// The enemy spawns at the target position with y snapped to the ground by the base
			// CreatUnit.
			_enemyUnit = CreatUnit((eUnitName)infoData._heroInfo.hero_seq, infoData, _targetPos.transform.position); 
			_enemyUnit.LookAt(eUnitDir.left);
		}
	}
}
