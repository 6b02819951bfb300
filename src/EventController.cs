/*
 * Drives the client side of timed events: it polls the server with connect-time updates, refreshes
 * event base info once the lobby has loaded or when the next event's exposure starts, and waits
 * for the daily reset to request an event notice. It answers UI questions about which events are
 * active, their popup prefab paths, tab and button placement, and reward status, all read from
 * QueryData._EventInfo. Mission progress builds up in _missionClearValue. CheckEventMissionUpdate
 * sends it to the server through two coroutines, which batch entries into comma-separated strings
 * and use two flags so daily and regular sends never overlap. The named-coroutine starters stop
 * any running instance before starting, and EventError stops all four named timers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataTable;
using System;
using DataForm;
using Network;
using QueryForm;
using PacketModel;

public class EventController : SingletonMono<EventController>
{
	//하나의 모드로 묶어서 확인하는 배틀 모드 범위
	private const int GroupedBattleModeMin = 200;
	/// <summary>
	/// IsMainLobbyUse treats any battle mode from 200 to 241 inclusive as mode 210 when it looks
	/// for double-contents entries, so for example 225 is checked as 210.
	/// </summary>
	private const int GroupedBattleModeMax = 241;
	private const int GroupedBattleMode = 210;

	/// <summary>
	/// Running totals per clear type since the last flush; EventMissionAddClearData adds to them
	/// and CheckEventMissionUpdate copies and then empties them.
	/// </summary>
	private Dictionary<eQuestClearType, int> _missionClearValue = new Dictionary<eQuestClearType, int>();

	//현재 팝업 상태
	public EventSystem.eventPopType _eventPopType;

	//현재 탭 태그중 아래 메뉴바 선택값
	public UI_Event_Side_Controller _eventTapController = null;
	//미션정보를 업데이트 처리중인 경우 다른 정보 업데이트 처리를 못하도록 하기 위함
	private bool _updateMission = false;
	/// <summary>
	/// Each mission coroutine waits until both flags are false, then sets its own flag, and clears
	/// it only in the server callback or when it has nothing to send.
	/// </summary>
	private bool _updateDailyMission = false;

	/// <summary>
	/// Registered as the server error handler in StartUpdateTime, so a server error stops
	/// connect-time polling, the lobby and next-event refreshes, and the reset-time wait.
	/// </summary>
	private void EventError(int errorKey)
	{
		StopIEnum_UpdateTime();
		StopCoroutine("IEnum_UpdateBaseInfo_MainLobby");
		StopCoroutine("IEnum_UpdateBaseInfo_NextEvent");
		StopCoroutine("IEnum_UpdateResetTime");
		return;
	}

	public void StartUpdateTime(eBLSceneName sceneName)
	{
		// Assigned on every call, which replaces any handler set before it.
		Network.ServerControl._RealServer._OnEventError = EventError;

		// Polling runs only in the main lobby while the Event_Login event is active; it stops in
		// scenes where the game has started, and other scenes leave the current state unchanged.
		if (eBLSceneName.main_lobby == sceneName && IsUseEvent((int)EventSystem.eventPopType.Event_Login))
		{
			StartIEnum_UpdateTime();
		}
		else if (SceneLoader.Instance.IsGameStarted(sceneName))
		{
			StopIEnum_UpdateTime();
		}
	}

	//접속시간 정보 업데이트. Pop 업이 오픈 되었을떄 반환 가능한 리스트가 있는지 막기 위해 1분에 한번 더 업데이트
	public void StartIEnum_UpdateTime()
	{
		// Scenes whose enum value comes before main_lobby never start polling.
		if ((int)SceneLoader.Instance.GetTargetScene() < (int)eBLSceneName.main_lobby)
		{
			return;
		}

		//로딩이 완료되었는지.
		if (false == SceneLoader.IsLoadingComplete())
		{
			return;
		}

		//ID, 로그인 시간 정보가 업데이트 되었는지
		if (false == GameData.GetTable<DataTable.Connect_Time_Reward>().IsNeedConnectTimeInfoUpdate())
		{
			return;
		}


		// The coroutine is started by name, so stopping first keeps a second polling loop from
		// running alongside the first.
		StopIEnum_UpdateTime();
		StartCoroutine("IEnum_UpdateTime");
	}

	public void StopIEnum_UpdateTime()
	{
		StopCoroutine("IEnum_UpdateTime");
	}

	public void StartUpdateBaseInfo()
	{
		StopCoroutine("IEnum_UpdateBaseInfo_MainLobby");
		StartCoroutine("IEnum_UpdateBaseInfo_MainLobby");
	}

	IEnumerator IEnum_UpdateTime()
	{
		// The interval comes from the balance table, and one WaitForSeconds is reused for every
		// pass; the update is sent at once and then once per interval.
		float updateInterval = GameData.GetBalanceTableValueByFloat("Event_ConnectTime_CheckInterval");
		WaitForSeconds waittime = new WaitForSeconds(updateInterval);

		while (true)
		{
			// The reply callback is empty, so the loop never waits for the server before the next
			// tick.
			ServerControl._RealServer.EventConnectTimeUpdate((string obj) =>
			{
			});

			yield return waittime;
		}
	}

	IEnumerator IEnum_UpdateBaseInfo_MainLobby()
	{
		//이벤트는 로비에서 확인. 로비가 아닌경우에는 확인 하지 않음.
		yield return new WaitWhile(() => (int)eBLSceneName.main_lobby > (int)SceneLoader.Instance.GetTargetScene());

		yield return new WaitWhile(() => false == SceneLoader.IsLoadingComplete());

		SendEventBaseInfo();
	}
	public void StartUpdateResetTime()
	{
		StopCoroutine("IEnum_UpdateResetTime");
		StartCoroutine("IEnum_UpdateResetTime");
	}

	IEnumerator IEnum_UpdateResetTime()
	{
		// The server timestamp is converted to local time so it can be compared with the table's
		// reset time.
		DateTime serverTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(QueryData._HeroInfo.GetServerTime());

		//이벤트 리셋 시간 확인
		string resetTimeText = GameData.GetTable<DataTable.Reset_Time_Table>().GetResetTime(eTimeType.Event_ResetTime);

		System.IFormatProvider culture = new System.Globalization.CultureInfo("fr-FR", true);
		DateTime resetTime;
		// The reset text is parsed with the fr-FR culture; if parsing fails, resetTime stays
		// DateTime.MinValue.
		DateTime.TryParse(resetTimeText, culture, System.Globalization.DateTimeStyles.AssumeLocal, out resetTime);

		// Only the time of day is compared, so reaching today's reset and passing it are told
		// apart without looking at the date.
		bool serverTimeisBig = FirstIsFurture(serverTime, resetTime);

		//차이나는 시간만큼 딜레이
		float waitTime = GetTotalSecond(serverTime, resetTime, serverTimeisBig);

		// After this one wait the coroutine ends; StartUpdateResetTime must be called again to
		// wait for the next reset.
		yield return new WaitForSeconds(waitTime);

		//지나갔으면 UI 업데이트
		ServerControl._RealServer.EventNotice((string obj) =>
		{
			//UI 업데이트
			UIUpdate();
		});
	}

	/// <summary>
	/// Compares hour, then minute, then second and ignores the date; equal times return false, so
	/// 10:30:00 against 10:30:00 is not in the future.
	/// </summary>
	bool FirstIsFurture(DateTime Time1, DateTime Time2)
	{
		if (Time1.Hour > Time2.Hour) return true;
		if (Time1.Hour < Time2.Hour) return false;
		if (Time1.Minute > Time2.Minute) return true;
		if (Time1.Minute < Time2.Minute) return false;
		if (Time1.Second > Time2.Second) return true;
		return false;
	}

	/// <summary>
	/// If the server time of day is past the reset, the reset moves one day ahead; with a server
	/// time of 23:00 and a reset parsed as 05:00 on the same date, the wait is 6 hours, or 21600
	/// seconds.
	/// </summary>
	float GetTotalSecond(DateTime serverTime, DateTime resetTime, bool serverTimeisBig)
	{
		float day = 1.0f;
		TimeSpan ts;
		//시간을 넘어가면 하루를 더해서 넘겨 줌
		if (serverTimeisBig)
		{
			resetTime = resetTime.AddDays(day);
		}

		ts = new TimeSpan(resetTime.Ticks - serverTime.Ticks);

		float outpuut = (float)ts.TotalSeconds;

		return outpuut;
	}

	/// <summary>
	/// Runs once: it waits for the earliest future exposure start and then refreshes base info; if
	/// no event starts later it ends at once, and StartCheckNextEvent must be called again to wait
	/// for the next one.
	/// </summary>
	IEnumerator IEnum_UpdateBaseInfo_NextEvent()
	{
		//다음 이벤트 중 가장 빠른것 시간을 기다림.
		List<EventBaseInfo> nextDatas = GetEventInfo()._EventBaseInfo.FindAll(obj => IsNextExposureTime(obj.event_exposure_start_time));
		if (null != nextDatas && 0 < nextDatas.Count)
		{
			// Seeded with int.MaxValue so that the first future event always replaces it.
			float startTime = 2147483647;
			float waitTime = 0;
			EventBaseInfo baseInfo = null; ;
			foreach (EventBaseInfo BaseInfo in nextDatas)
			{
				if(BaseInfo.event_exposure_start_time < startTime)
				{
					baseInfo = BaseInfo;
					startTime = BaseInfo.event_exposure_start_time;
				}
			}

			// Seconds from the device clock until that event's exposure start.
			waitTime = GetNextUpdateWaitTick(baseInfo.event_exposure_start_time);

			//다음 이벤트의 노출 시작 시간까지 대기
			yield return new WaitForSeconds(waitTime);

			SendEventBaseInfo();
		}
	}

	/// <summary>
	/// When the base-info reply arrives, polling is re-checked for the current scene because the
	/// active events may have changed, and then the UI is redrawn.
	/// </summary>
	void SendEventBaseInfo()
	{
		ServerControl._RealServer.EventBaseInfo((string obj) =>
		{
			//정보 갱신
			StartUpdateTime(SceneLoader.Instance.GetTargetScene());

			//UI 업데이트
			UIUpdate();
		});
	}

	/// <summary>
	/// The roll-down event buttons are rebuilt only in the main lobby and only while that menu
	/// exists; the top menu is updated in any scene where it exists.
	/// </summary>
	void UIUpdate()
	{
		//이벤트 이미지 업데이트

		UIManager._Instance.UpdateBonusEventNotice();

		//탑메뉴 상단 이벤트 버튼 업데이트
		if (SceneLoader.Instance.GetTargetScene() == eBLSceneName.main_lobby)
		{
			if (UIManager._Instance._MainLobbyRollDownMenu)
			{
				UIManager._Instance._MainLobbyRollDownMenu.CreateEventButtonList();
				UIManager._Instance._MainLobbyRollDownMenu.UpdateOpenedEventPop();
			}
		}

		if (UIManager._Instance._TopMenu)
		{
			UIManager._Instance._TopMenu.UpdateBonusEvent();
		}
	}

	//완료 정렬 순서
	public eQuestSort GetSortLevel(DataForm.Festival_Event_Table dataBase, bool isReward)
	{
		// An event counts as clear once cur_value reaches Clear_Value_Max: 5 of 5 not rewarded
		// gives completeY_rewardN, 3 of 5 gives completeN_playY, and 0 of 5 gives completeN_playN.
		bool isClear = dataBase.cur_value >= dataBase.Clear_Value_Max;
		if (isClear)
		{
			//완료인데 보상 안받음이면 오브젝트 중에 유일하게 맨 앞에 배치
			//보상받음이면 맨 뒤에 부여. 낮을수록 앞에 배치

			if (!isReward)
			{
				return eQuestSort.completeY_rewardN;
			}

			else
			{
				return eQuestSort.completeY_rewardY;
			}
		}

		else if (0 != dataBase.cur_value)
		{
			//진행중. 
			return eQuestSort.completeN_playY;

		}

		//플레이해서 진행한 것이 하나도 없는 경우
		return eQuestSort.completeN_playN;
	}

	public void StartCheckNextEvent()
	{
		StopCoroutine("IEnum_UpdateBaseInfo_NextEvent");
		StartCoroutine("IEnum_UpdateBaseInfo_NextEvent");
	}

	public void ClearClientTable()
	{
		DataTable.Festival_Event_Table clientData = GameData.GetTable<DataTable.Festival_Event_Table>();
		if (null != clientData)
		{
			clientData.ClearClientValue();
		}
	}

	public EventBaseInfo GetData(int eventIdx)
	{
		// An event is active only when its idx matches, the device time lies strictly inside its
		// exposure window and its on/off flag is non-zero; the first such row is returned, or null
		// if none matches.
		return GetEventInfo()._EventBaseInfo.Find(obj => obj.event_idx == eventIdx && IsExposureTime(obj.event_exposure_start_time, obj.event_exposure_end_time) && 0 != obj.event_exposure_on_off);
	}

	/// <summary>
	/// 노출 순서가 가장 처음 순위의 이벤트 타입 탭 가져오기
	/// </summary>
	/// <returns></returns>
	public EventBaseInfo GetFirstTabData()
	{
		// Keeps the active tab event with the lowest exposure order; on a tie the earlier row in
		// the list wins, and null is returned when there are no tab events.
		EventBaseInfo eventBase = null;

		GetEventInfo()._EventBaseInfo.ForEach(obj =>
		{
			if (IsTabType(obj.event_idx) && IsUseEvent(obj.event_idx))
			{
				if (eventBase == null)
				{
					eventBase = obj;
				}
				else if (obj.event_exposure_order < eventBase.event_exposure_order)
				{
					eventBase = obj;
				}
			}
		});

		return eventBase;
	}
	public bool IsRewarded(EventSystem.eventPopType eventType, int checkIdx)
	{
		//쿼리데이터로 완료된 리스트 정보를 얻어와 데이터가 없으면 false
		EventRewardList query = GetEventInfo()._EventRewardList.Find(data => data.event_idx == (int)eventType && data.check_idx == checkIdx);
		// If the event has no reward row for this check index, the method returns false rather
		// than failing.
		return null != query && Convert.ToBoolean(query.is_reward);
	}

	public int GetCompleteEventCount(EventSystem.eventPopType eventType)
	{
		// Counts the reward rows for this event whose is_reward is non-zero.
		var query = GetEventInfo()._EventRewardList.FindAll(data => data.event_idx == (int)eventType && 0 != data.is_reward);
		return query.Count;
	}

	public bool IsMainLobbyUse(eBattleModeType ebattleMode)
	{
		//튜토리얼 시작 전까지는 이벤트 패킷 보내지 않음.
		if (true == SingletonMono<TutorialManager>.Instance.IsNoEventTutorial())
		{
			return false;
		}

		List<eBattleModeType> applyBattleMode = new List<eBattleModeType>();

		// The lobby mode is mapped to the modes that carry double-contents entries: Hero_Dungeon
		// checks only Hero_Dungeon_Book, Story_Normal checks Normal and Elite, and Challenge_Main
		// checks three modes.
		switch (ebattleMode)
		{
			case eBattleModeType.Hero_Dungeon:
				applyBattleMode.Add(eBattleModeType.Hero_Dungeon_Book);
				break;
			case eBattleModeType.Story_Normal:
				applyBattleMode.Add(eBattleModeType.Story_Normal);
				applyBattleMode.Add(eBattleModeType.Story_Elite);
				break;
			case eBattleModeType.Challenge_Main:
				applyBattleMode.Add(eBattleModeType.Undermaze_Main);
				applyBattleMode.Add(eBattleModeType.Survival_Main);
				applyBattleMode.Add(eBattleModeType.Hero_Dungeon);
				break;
			default:
				if ((int)ebattleMode >= GroupedBattleModeMin && (int)ebattleMode <= GroupedBattleModeMax)
					applyBattleMode.Add((eBattleModeType)GroupedBattleMode);
				else
					applyBattleMode.Add(ebattleMode);
				break;
		}



		// Returns true as soon as any mapped mode has a double-contents entry.
		for (int i = 0; i < applyBattleMode.Count; i++)
		{
			if (GetEventInfo()._EventDoubleContentsInfo.Find(obj => obj.battle_mode_type_idx == (int)applyBattleMode[i]) != null)
				return true;
		}

		return false;
	}

	public bool IsUseEvent(int eventIdx)
	{
		//튜토리얼 시작 전까지는 이벤트 패킷 보내지 않음.
		if (true == SingletonMono<TutorialManager>.Instance.IsNoEventTutorial())
		{
			return false;
		}

		// Returns true only for an event GetData finds active, and always false before the
		// tutorial allows events.
		return (null == GetData(eventIdx)) ? false : true;
	}

	public bool IsUseBaseEvent()
	{
		bool isUseAllEvent = false;

		// The loop never stops early, so it refreshes the notice of every active button event even
		// after a usable one has been found.
		GetEventInfo()._EventBaseInfo.ForEach(obj =>
		{
			if (IsButtonType(obj.event_idx) && IsExposureTime(obj.event_exposure_start_time, obj.event_exposure_end_time))
			{
				SingletonMono<EventNoticeManager>.Instance.UpdateEventNoti((EventSystem.eventPopType)obj.event_idx);

				if (IsUseEvent(obj.event_idx))
				{
					isUseAllEvent = true;
				}
			}
		});

		return isUseAllEvent;
	}

	public bool IsExposureTime(int event_exposure_start_time, int event_exposure_end_time)
	{
		DateTime now = DateTime.Now;
		DateTime start = BLUtils.UnixTimeStampToLocalDateTimeForDB(event_exposure_start_time);
		DateTime end = BLUtils.UnixTimeStampToLocalDateTimeForDB(event_exposure_end_time);

		// Both bounds are strict and the check uses the device clock, not server time.
		return start < now && end > now;
	}

	/// <summary>
	/// 타입에 따른 팝업명 리턴
	/// </summary>
	/// <param name="eventType"></param>
	/// <param name="uiPos"></param>
	/// <returns></returns>
	public string GetPopName(EventSystem.eventTypeIdx eventType, int uiPos)
	{
		string completePath = "UI/UI_Event/";
		string popName = string.Empty;

		switch (eventType)
		{
			case EventSystem.eventTypeIdx.Tab_Event:
				// If several rows share the same position, the last one wins; if none matches,
				// popName stays empty and only the folder path is returned.
				GetEventInfo()._EventBaseInfo.ForEach(obj =>
				{
					if (obj.event_exposure_order == uiPos)
					{
						popName = GetEventPopString(obj.event_idx);
					}
				});
				break;
			case EventSystem.eventTypeIdx.Button_Event:
				GetEventInfo()._EventBaseInfo.ForEach(obj =>
				{
					if (obj.event_exposure_formation_idx == uiPos)
					{
						popName = GetEventPopString(obj.event_idx);
					}
				});
				break;
		}

		return completePath + popName;
	}

	/// <summary>
	/// 원하는 타입의 프리팹 경로로 반환
	/// </summary>
	/// <param name="popType"></param>
	/// <returns></returns>
	public string GetPopName(EventSystem.eventPopType popType)
	{
		string completePath = "UI/UI_Event/";

		return completePath + GetEventPopString((int)popType);
	}

	/// <summary>
	/// 원하는 타입의 팝업명 반환
	/// </summary>
	/// <param name="popType"></param>
	/// <returns></returns>
	public string GetPopType(EventSystem.eventPopType popType)
	{
		return GetEventPopString((int)popType);
	}

	/// <summary>
	/// 타입, 위치에 따른 이벤트 인덱스 반환
	/// </summary>
	/// <param name="eventType"></param>
	/// <param name="uiPos"></param>
	/// <returns></returns>
	public int GetPopIdx(EventSystem.eventTypeIdx eventType, int uiPos)
	{
		// Returns 0 when no row matches the position, and the last matching row wins, as in
		// GetPopName.
		int eventIdx = 0;
		switch (eventType)
		{
			case EventSystem.eventTypeIdx.Tab_Event:

				GetEventInfo()._EventBaseInfo.ForEach(obj =>
				{
					if (obj.event_exposure_order == uiPos)
					{
						eventIdx = obj.event_idx;
					}
				});
				break;
			case EventSystem.eventTypeIdx.Button_Event:
				GetEventInfo()._EventBaseInfo.ForEach(obj =>
				{
					if (obj.event_exposure_formation_idx == uiPos)
					{
						eventIdx = obj.event_idx;
					}
				});
				break;
		}

		return eventIdx;
	}

	public bool IsSingleWindow(EventSystem.eventTypeIdx eventType, int uiPos)
	{
		int eventIdx = GetPopIdx(eventType, uiPos);

		// Only the Hero_FreeSummon event opens as a single window.
		return (int)EventSystem.eventPopType.Hero_FreeSummon == eventIdx;
	}

	public bool IsButtonType(int eventIdx)
	{
		EventBaseInfo eventInfo = GetData(eventIdx);
		if (null == eventInfo)
		{
			return false;
		}

		return Convert.ToBoolean((int)eBannerType.Button == eventInfo.event_type_idx);
	}

	public bool IsTabType(int eventIdx)
	{
		EventBaseInfo eventInfo = GetData(eventIdx);
		if (null == eventInfo)
		{
			return false;
		}

		// A tab event also needs a non-zero exposure order, so order 0 never appears as a tab.
		return Convert.ToBoolean((int)eBannerType.Tab == GetData(eventIdx).event_type_idx) && (0 != GetData(eventIdx).event_exposure_order);
	}

	/// <summary>
	/// The current object is destroyed first; after that isClose selects onFail and otherwise
	/// onSuccess, and a null callback is skipped.
	/// </summary>
	public void CheckClosePopEvent(Action onFail, Action onSuccess, bool isClose, GameObject current = null)
	{
		if (null != current)
		{
			Destroy(current);
		}

		if (isClose)
		{
			if (null != onFail)
			{
				onFail();
			}
		}
		else
		{
			if (null != onSuccess)
			{
				onSuccess();
			}
		}
	}

	public void EventMissionAddClearData(eQuestClearType type, int value)
	{
		// Values add up per type: calls with 3 and then 2 for the same type leave 5.
		if (_missionClearValue.ContainsKey(type))
			_missionClearValue[type] += value;
		else
			_missionClearValue.Add(type, value);
	}

	// 게임 중 미션 정보 리스트를 갱신해주는 곳.
	public void CheckEventMissionUpdate()
	{
		// The coroutines first yield and only read their data on a later frame, and
		// _missionClearValue is cleared at the end of this method, so both work from this shared
		// snapshot.
		Dictionary<eQuestClearType, int> tempClearData = new Dictionary<eQuestClearType, int>();
		List<EventBaseInfo> simpleDailyMissionList = new List<EventBaseInfo>();
		List<EventBaseInfo> simpleMissionList = new List<EventBaseInfo>();

		foreach (KeyValuePair<eQuestClearType, int> eData in _missionClearValue)
		{
			tempClearData.Add(eData.Key, eData.Value);
		}

		// 오늘의 미션이 없으면 값 보내줄 필요 없다.
		if (null != GetData((int)eNEW_Event_Type.Daily))
			simpleDailyMissionList.Add(GetData((int)eNEW_Event_Type.Daily));
		if (null != GetData((int)eNEW_Event_Type.Daily_Premium))
			simpleDailyMissionList.Add(GetData((int)eNEW_Event_Type.Daily_Premium));

		// 미션이 없으면 값 보내줄 필요 없다.
		if (null != GetData((int)eNEW_Event_Type.Grind_Town))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Grind_Town));
		if (null != GetData((int)eNEW_Event_Type.Grind_Pvp))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Grind_Pvp));
		if (null != GetData((int)eNEW_Event_Type.Survival_Premium))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Survival_Premium));
		if (null != GetData((int)eNEW_Event_Type.Survival_Mode))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Survival_Mode));
		if (null != GetData((int)eNEW_Event_Type.Advent_Challenge_Double))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Advent_Challenge_Double));
		if (null != GetData((int)eNEW_Event_Type.Standardization_Dungeon))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Standardization_Dungeon));
		if (null != GetData((int)eNEW_Event_Type.Hero_Card_Box))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Hero_Card_Box));
		if (null != GetData((int)eNEW_Event_Type.Hero_Expada))
			simpleMissionList.Add(GetData((int)eNEW_Event_Type.Hero_Expada));

		// The daily and regular batches run as separate coroutines; their flags make whichever
		// starts second wait for the first one's reply.
		if (0 != simpleDailyMissionList.Count)
			StartCoroutine(CheckEventSimpleDailyMissionInfo(simpleDailyMissionList, tempClearData));

		if (0 != simpleMissionList.Count)
			StartCoroutine(CheckEventSimpleMissionInfo(simpleMissionList, tempClearData));

		_missionClearValue.Clear();
	}

	public void CheckEventSimpleDailyMissionUpdate(int eventIndex, int missionOrder, int addValue)
	{
		// One entry is sent as eventIndex-missionOrder-addValue, for example "3-2-5".
		string sendValue = string.Format("{0}-{1}-{2}", eventIndex, missionOrder, addValue);
		ServerControl._RealServer.EventSimpleDailyMissionUpdate(sendValue, update =>
		{
		});
	}

	private IEnumerator CheckEventSimpleDailyMissionInfo(List<EventBaseInfo> info, Dictionary<eQuestClearType, int> clearData)
	{
		// Waits for both flags, so a daily batch never runs while a regular batch is still waiting
		// for its reply.
		yield return new WaitUntil(() => (!_updateDailyMission && !_updateMission));

		_updateDailyMission = true;

		string sendValue = string.Empty;

		for (int i = 0; i < info.Count; i++)
		{
			EventSystem.eventPopType idx = (EventSystem.eventPopType)info[i].event_idx;
			EventSimpleDailyMissionList dailyInfo = GetEventInfo().GetTodaySimpleDailyMissionList(idx);
			if (null == dailyInfo)
			{
				continue;
			}

			// Today's mission is added only if today's day has not been rewarded and the snapshot
			// holds a value for its clear type; entries take the form idx-order-value and are
			// joined with commas, for example "3-2-5,4-2-5".
			int type = GetEventInfo().GetTodaySimpleDailyMissionInfo(idx).clear_type_idx;
			if (false == IsRewarded(idx, dailyInfo.cur_day) && clearData.ContainsKey((eQuestClearType)type))
			{
				//보낼값을 설정한다.
				EventSimpleMissionInfo missionData = GetEventInfo()._EventSimpleMissionInfo[(int)idx]
					.Find(o => o.mission_order == dailyInfo.cur_day);

				string delimiter = string.IsNullOrEmpty(sendValue) ? string.Empty : ",";

				sendValue += string.Format("{0}{1}-{2}-{3}", delimiter, (int)idx, missionData.mission_order, clearData[(eQuestClearType)type]);
			}
		}

		if (false == string.IsNullOrEmpty(sendValue))
		{
			ServerControl._RealServer.EventSimpleDailyMissionUpdate(sendValue, update =>
			{
				// The flag is cleared only when the server replies, so the next batch waits until
				// then.
				_updateDailyMission = false;

				StopCoroutine(CheckEventSimpleDailyMissionInfo(info, clearData));
			});
		}
		else
		{
			_updateDailyMission = false;
			StopCoroutine(CheckEventSimpleDailyMissionInfo(info, clearData));
		}
	}

	public void CheckEventSimpleMissionUpdate(int eventIndex, int clearType, int clearValue, int addValue, Action onFinish = null)
	{
		// One entry is sent as eventIndex-clearType-clearValue-addValue, for example "7-2-10-1".
		string sendValue = string.Format("{0}-{1}-{2}-{3}", eventIndex, clearType, clearValue, addValue);
		ServerControl._RealServer.EventSimpleMissionUpdate(sendValue, update =>
		{
			if (onFinish != null)
				onFinish();
		});
	}

	private IEnumerator CheckEventSimpleMissionInfo(List<EventBaseInfo> info, Dictionary<eQuestClearType, int> clearData)
	{
		yield return new WaitUntil(() => (!_updateMission && !_updateDailyMission));

		_updateMission = true;

		string sendValue = string.Empty;

		for (int i = 0; i < info.Count; i++)
		{
			EventSystem.eventPopType idx = (EventSystem.eventPopType)info[i].event_idx;
			List<EventSimpleMissionInfo> allDayInfo = GetEventInfo().GetAllDaySimpleMissionInfo(idx);
			int maxCount = 0;

			if (null == allDayInfo || allDayInfo.Count == 0)
			{
				continue;
			}

			// The last entry of the all-day list is the one reported: its order is used for the
			// reward check, and its clear type and clear value go into the payload.
			maxCount = allDayInfo.Count - 1;

			EventSimpleMissionInfo missionData = allDayInfo[maxCount];
			// The clear type is taken from the current mission data when there is any; otherwise
			// it comes from the first all-day row for this event.
			int type = (null != GetEventInfo().GetCurrentSimpleMissionData(idx)) ? GetEventInfo().GetCurrentSimpleMissionData(idx).clear_type : allDayInfo.Find(o => o.event_idx == (int)idx).clear_type_idx;
			bool isSend = clearData.ContainsKey((eQuestClearType)type);
			if (false == IsRewarded(idx, missionData.mission_order))
			{
				if (isSend)
				{
					//보낼값을 설정한다.
					string delimiter = string.IsNullOrEmpty(sendValue) ? string.Empty : ",";

					sendValue += string.Format("{0}{1}-{2}-{3}-{4}", delimiter, (int)idx, missionData.clear_type_idx, missionData.clear_value, clearData[(eQuestClearType)type]);
				}
			}
		}

		if (false == string.IsNullOrEmpty(sendValue))
		{
			ServerControl._RealServer.EventSimpleMissionUpdate(sendValue, update =>
			{
				// After the reply the flag is cleared and the notices of all events are refreshed
				// together.
				_updateMission = false;
				// 바뀌었을만한 걸 확인하는 타이밍은 일괄 체크하기로 했다.^.^
				SingletonMono<EventNoticeManager>.Instance.AllUpdateEventNoti();
				StopCoroutine(CheckEventSimpleMissionInfo(info, clearData));
			});
		}
		else
		{
			_updateMission = false;
			StopCoroutine(CheckEventSimpleMissionInfo(info, clearData));
		}
	}
	#region private
	string GetEventPopString(int eventIdx)
	{
		return EventSystem.EventType._eventPopText[eventIdx];
	}

	bool IsNextExposureTime(int event_exposure_start_time)
	{
		// True only for starts strictly after the device's current time;
		// IEnum_UpdateBaseInfo_NextEvent uses it to pick upcoming events.
		DateTime now = DateTime.Now;
		DateTime start = BLUtils.UnixTimeStampToLocalDateTimeForDB(event_exposure_start_time);

		return start > now;
	}

	//현재시간으로부터 다음 갱신 시간까지의 시간차.
	float GetNextUpdateWaitTick(int event_exposure_start_time)
	{
		DateTime now = DateTime.Now;
		DateTime start = BLUtils.UnixTimeStampToLocalDateTimeForDB(event_exposure_start_time);

		// The result is in seconds and is measured against the device clock, not server time.
		var ts = new TimeSpan(start.Ticks - now.Ticks);

		return (float)ts.TotalSeconds;
	}

	QueryForm.EventInfo GetEventInfo()
	{
		// Every query in this class reads from this shared event data, so it shows whatever the
		// last server reply stored.
		return QueryData._EventInfo;
	}
	#endregion
}
