/*
 * Tutorial step that switches AI on or off for home-team heroes, monsters or both, chosen by the
 * event's StringIdx. SetUp hides the hand point and fade, raises IsClickNextStep, and casts
 * StringIdx to eAiType. OnOffAI splits that value into an on/off bool (IsOnOff) and a target
 * (GetPlayerType). It stores the result in the manager's _IsOnPlayerAI/_IsOnMonsterAI flags and
 * calls RunAI or StopAI on each matching unit.
 */
using System;
using System.Collections.Generic;
using DataForm;

public class Tutorial_MonAiPlay : Tutorial_Interface
{
	enum eTargetType
	{
		All,
		Slave,
		Monster,
	}
	/// <summary>
	/// Values follow declaration order and are read straight from StringIdx: 0 AllOff, 1 AllOn, 2
	/// MonOff, 3 MonOn, 4 SlaveOff, 5 SlaveOn.
	/// </summary>
	enum eAiType
	{
		AllOff,	//몬스터,슬레이브 꺼짐
		AllOn,
		MonOff,	//몬스터만 꺼짐
		MonOn,
		SlaveOff,	//슬레이브만 꺼짐
		SlaveOn,
	}

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;

		// Example: StringIdx 4 gives SlaveOff, so isOn is false and the target is Slave.
		// _IsOnPlayerAI becomes false and every non-controllable home hero gets StopAI.
		OnOffAI((eAiType)tEvent.StringIdx);
	}

	/// <summary>
	/// The "Slave" target writes _IsOnPlayerAI, so the player flag and the slave units are switched
	/// together.
	/// </summary>
	void OnOffAI(eAiType aiType)
	{
		bool isOn = IsOnOff(aiType);
		switch(GetPlayerType(aiType))
		{
		case eTargetType.All:
			SingletonMono<TutorialManager>.Instance._IsOnPlayerAI		= Convert.ToBoolean(isOn);
			SingletonMono<TutorialManager>.Instance._IsOnMonsterAI	= Convert.ToBoolean(isOn);
			OnOffSlaveAI(isOn);
			OnOffMonsterAI(isOn);
			break;
		case eTargetType.Slave:
			SingletonMono<TutorialManager>.Instance._IsOnPlayerAI = Convert.ToBoolean(isOn);
			OnOffSlaveAI(isOn);
			break;
		case eTargetType.Monster:
			SingletonMono<TutorialManager>.Instance._IsOnMonsterAI = Convert.ToBoolean(isOn);
			OnOffMonsterAI(isOn);
			break;
		}
		
	}
	
	bool IsOnOff(eAiType aiType)
	{
		switch(aiType)
		{
		case eAiType.AllOff:
		case eAiType.MonOff:
		case eAiType.SlaveOff:
			return false;
		case eAiType.AllOn:
		case eAiType.MonOn:
		case eAiType.SlaveOn:
			return true;
		// Values outside 0–5 count as off; together with GetPlayerType's default of All, an
		// unknown index turns all AI off.
		default:
			return false;
		}
	}
	
	eTargetType GetPlayerType(eAiType aiType)
	{
		switch(aiType)
		{
		case eAiType.AllOff:
		case eAiType.AllOn:
			return eTargetType.All;
		case eAiType.SlaveOff:
		case eAiType.SlaveOn:
			return eTargetType.Slave;
		case eAiType.MonOff:
		case eAiType.MonOn:
			return eTargetType.Monster;
		default:
			return eTargetType.All;
		}
	}
	
	void OnOffMonsterAI(bool IsOn)
	{
		// Monsters are taken from the home team list, the same team as the heroes in OnOffSlaveAI.
		List<Unit> List = SingletonScene<UnitManager>.Instance.GetList(eUnitType.mob, eTeamType.home);
		for( int i = 0; i < List.Count; ++i)
		{
			if(IsOn)
			{
				List[i].RunAI(false);
			}
			else
			{
				List[i].StopAI();
			}
		}
	}
	
	void OnOffSlaveAI(bool IsOn)
	{
		List<Unit> List = SingletonScene<UnitManager>.Instance.GetList(eUnitType.hero, eTeamType.home);

		for( int i = 0; i < List.Count; ++i)
		{
			// The player-controlled hero is skipped so its input is never handed to AI or stopped.
			if(List[i].AmIControllablePlayer())
				continue;
			
			if(IsOn)
			{
				List[i].RunAI(false);
			}
			else
			{
				List[i].StopAI();
			}
		}
	}
}
