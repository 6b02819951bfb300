/*
 * Connects the PVP client to its login and game servers and turns server messages into game-state
 * changes and UI callbacks. At Awake, each packet code listed in the Init methods is registered
 * twice: once in TypeTree with its message type, and once in ActionPacketControl with its handler.
 * The packet control is subscribed to the Communicator, which Update pumps every frame. Incoming
 * handlers update the current Match and its NetworkObjects and report to listeners through
 * CallBackControl, often by refilling one reused payload object per kind. Outgoing requests are
 * public methods that build a packet and post it through the same Communicator. The expected flow
 * runs from login, through SA_Login switching to the game server and picking a Match subclass by
 * mode, through room, matching and battle messages, to a result packet that fills ResultData,
 * fires OnResult and deactivates this object.
 */
using DataForm;
using DataTable;
using Model;
using Share.Packet.NGame.NBattle.NAction;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;
using Standard;
using Standard.NLogin;
using Swift.Infra;
using Swift.Infra.Network.Packet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace PVP
{
    /// <summary>
    /// Reached through SingletonMono&lt;NetWorker&gt;. NetErrorMoveLobby releases that instance
    /// before reloading, so code that caches a reference to it can end up holding a released
    /// object.
    /// </summary>
    public class NetWorker : SingletonMono<NetWorker>
    {
        /// <summary>
        /// Listeners register here for the CallbackName events that the packet handlers fire.
        /// OnLogout clears every registration after sending its own notice.
        /// </summary>
        public CallBackControl _CallbackControl { get { return _callbackControl; } }
        /// <summary>
        /// Returns whichever Match is current. CreateMatch and SetMatchMode replace the instance,
        /// so callers should not keep the returned reference across a mode change.
        /// </summary>
        public Match _Match { get { return _match; } }
        /// <summary>
        /// Read through the current match's own-player info each time it is used. CQ_ChangePlayer
        /// and On_SA_TagPlayer rely on it for the local spawn point.
        /// </summary>
        public int _MySpawnIndex { get { return _match.GetMyInfo().spawnIndex; } }

        /// <summary>
        /// Written by GameServerReconnectCallback and consumed by ProcessReconnect, which acts on
        /// it once and then resets it to NONE. Each value therefore triggers a single action.
        /// </summary>
        private enum eReconnectState
        {
            NONE = 0,
            RECONNECT = 1,
            CONNECTED = 2,
            RECONNECT_FAIL = 3,
        }

        float _deltaTime;
        /// <summary>
        /// Delay in seconds before ReConnectToGameServer is invoked. The default of 1 is
        /// overwritten in Awake with the balance-table value.
        /// </summary>
        float _reconnectInterval = 1f;
        /// <summary>
        /// True while the local player's revival countdown should run. StartRevivalTime sets it,
        /// and On_SA_Revival clears it, which also ends the UpdateRevivalTime loop.
        /// </summary>
        bool _isDead = false;
        /// <summary>
        /// Static, so its value is kept across NetWorker instances. SA_Join and
        /// SA_DirectUserConnect reset it to 0.
        /// </summary>
        static int _reconnectCount = 0;
        /// <summary>
        /// Sent to the server as the byReConnect flag of CQ_LoadingComplete: 1 when true, 0 when
        /// false. On_SA_Login clears it.
        /// </summary>
        bool _isReconnect = false;

        /// <summary>
        /// Holds the pending reconnect outcome between the communicator callback and the next
        /// Update.
        /// </summary>
        private eReconnectState _reconnectState;
        /// <summary>
        /// The single connection object shared by all senders and handlers. NetworkObject receives
        /// the same instance in CreatePlayers.
        /// </summary>
        Communicator _communicator = new Communicator();
        /// <summary>
        /// Dispatches each incoming Message to the handler registered for its code. Awake
        /// subscribes its OnPacket to the communicator's packet event.
        /// </summary>
        ActionPacketControl _packetControl = new ActionPacketControl();
        CallBackControl _callbackControl = new CallBackControl();
        /// <summary>
        /// Starts as a plain Match. SetMatchMode or CreateMatch swaps in the mode-specific subclass
        /// once the battle mode is known.
        /// </summary>
        Match _match = new Match();
        /// <summary>
        /// Collects result rows from the result packets. Awake replaces the field initializer's
        /// instance, and SetResultCallback passes it to OnResult listeners.
        /// </summary>
        ResultData _resultData = new ResultData();
        /// <summary>
        /// These payload objects are allocated once and refilled by their handlers for every
        /// message. A callback receiver sees the same instance each time and must copy any values
        /// it wants to keep.
        /// </summary>
        KillEvent _killEvent = new KillEvent();
        MineSkillLevelUpData _levelUpMine = new MineSkillLevelUpData();
        ThereSkillLevelUpData _levelUpThere = new ThereSkillLevelUpData();
        KillScore _killScore = new KillScore();
        ConditionData _conditionData = new ConditionData();
        EmotionData _emotionData = new EmotionData();
        CommandData _commandData = new CommandData();
        ChangeLevelData _levelData = new ChangeLevelData();
        WellHP _wellData = new WellHP();
        /// <summary>
        /// Cached one-second waits: StartRevival uses the first, StartAI the second.
        /// </summary>
        WaitForSeconds _waitForRevival = new WaitForSeconds(1f);
        WaitForSeconds _waitForStartAI = new WaitForSeconds(1f);
        /// <summary>
        /// Reused by MakeChatData for both player chat and server notices.
        /// </summary>
        PVPChatData _chatData = new PVPChatData();
        const int _maxSlot = 5;

        /// <summary>
        /// Unity calls this with true when the application goes to the background and with false
        /// when it returns. The flag is passed straight to the communicator.
        /// </summary>
        void OnApplicationPause(bool bPause)
        {
            if (null == _communicator)
                return;
            _communicator.OnBackGround(bPause);
        }

        /// <summary>
        /// The communicator is given to NetworkObject first, so it is in place before the match
        /// builds any player through the supplied factory function.
        /// </summary>
        public void CreatePlayers(Func<DataTypes.UnitStatus, bool, byte, Unit> func)
        {
            NetworkObject.SetCommunicator(_communicator);
            _match.CreatePlayers(func);
        }

        /// <summary>
        /// The as-cast yields null when the own object is missing or is not a NetworkPlayer.
        /// Callers such as InitResult check for null, while On_SN_Dead calls through it directly.
        /// </summary>
        public NetworkPlayer GetMyPlayer()
        {
            return _match.GetMyObject() as NetworkPlayer;
        }

        /// <summary>
        /// Starts a 60-second timer after the connection request. If no SA_Join, SA_UserConnect or
        /// popup cancels it through CancleConnectErrorInvoke, ConnectError fires and shows an error
        /// popup.
        /// </summary>
        public void ConnectLoginServer()
        {
            _communicator.ConnectToLoginServer();
            Invoke("ConnectError", 60f);
        }

        /// <summary>
        /// Routes a fixed error code through OpenErrorPopup, so the timeout shows whichever popup
        /// that enum mapping chooses.
        /// </summary>
        void ConnectError()
        {
            OpenErrorPopup(8716798);
        }

        void DisConnect()
        {
            _communicator.DisConnect();
        }

        /// <summary>
        /// Connect events carry a result code and server type. Awake subscribes
        /// GameServerReconnectCallback through this method.
        /// </summary>
        public void AddConnectEvent(Communicator.ConnectEventHandler h)
        {
            _communicator._connectEvent += h;
        }

        public void RemoveConnectEvent(Communicator.ConnectEventHandler h)
        {
            _communicator._connectEvent -= h;
        }

        /// <summary>
        /// Packet events reach every subscriber. Awake adds ActionPacketControl.OnPacket, which
        /// performs the per-code dispatch.
        /// </summary>
        public void AddPacketEvent(Communicator.PacketEventHandler e)
        {
            _communicator._packetEvent += e;
        }

        public void RemovePacketEvent(Communicator.PacketEventHandler e)
        {
            _communicator._packetEvent -= e;
        }

        /// <summary>
        /// Stored on the current ResultData, so it must be called after Awake has created that
        /// object and before OnLogout drops it.
        /// </summary>
        public void SetFreeHeroUseCount(int count)
        {
            _resultData.freeHeroUseCount = count;
        }

        /// <summary>
        /// The auth index is stored on the communicator before the login packet is posted. The
        /// invite index defaults to 0 when no inviter is given. Every request here follows the same
        /// Build-then-Post order.
        /// </summary>
        public void Login(ulong authIndex, ulong InviteUserAuthIndex = 0)
        {
            Share.Packet.NLogin.NIdentity.CQ_Login param = new Share.Packet.NLogin.NIdentity.CQ_Login()
            {
                nAuthIndex = authIndex,
                nInviteUserAuthIndex = InviteUserAuthIndex
            };
            param.Build();
            _communicator._AuthIndex = authIndex;
            _communicator.Post(param);
        }

        /// <summary>
        /// Only posts the request. The local teardown happens in OnLogout when SA_Logout arrives.
        /// </summary>
        public void Logout()
        {
            Share.Packet.NGame.NLocation.NIdentity.CQ_Logout param = new Share.Packet.NGame.NLocation.NIdentity.CQ_Logout();
            param.Build();
            _communicator.Post(param);
        }

        public uint Ping()
        {
            return _communicator.Ping();
        }

        /// <summary>
        /// Replaces the current match in place with the mode's subclass. Modes missing from the
        /// private switch keep the existing object. Unlike the public CreateMatch, it does not copy
        /// _MyUID across, so the new match relies on later packets such as SN_MyInfo or SN_Info to
        /// set it.
        /// </summary>
        void SetMatchMode(eBattleModeType type)
        {
            CreateMatch(type, ref _match);
            _match._PVPMode = type;
            _match.CreateMapControl();
        }

        /// <summary>
        /// Always starts from a fresh Match, so unlisted modes get a plain Match rather than
        /// keeping the old one. The previous match's _MyUID is carried over before the swap.
        /// </summary>
        public void CreateMatch(eBattleModeType type)
        {
            Match match = new Match();
            CreateMatch(type, ref match);
            match._PVPMode = type;
            match._MyUID = _match._MyUID;
            _match = match;
            _match.CreateMapControl();
        }

        /// <summary>
        /// Assigns through ref only for the six listed modes. For example, Arena_DeathMatch yields
        /// a DeathMatch and both AttDef variants yield a TeamMatch. Any other mode leaves the
        /// caller's reference untouched.
        /// </summary>
        private void CreateMatch(eBattleModeType type, ref Match match)
        {
            switch (type)
            {
                case eBattleModeType.Warrior_Hall_League_AttDef:
                case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
                    match = new TeamMatch();
                    break;
                case eBattleModeType.Warrior_Hall_League_Domin:
                case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                    match = new DominationMatch();
                    break;
                case eBattleModeType.Arena_DeathMatch:
                    match = new DeathMatch();
                    break;
                case eBattleModeType.Arena_TagMatch:
                    match = new TagMatch();
                    break;
            }
        }

        /// <summary>
        /// Packet types and handlers are registered before the communicator's facade is created and
        /// its events are subscribed, so the handler table is complete before any dispatch.
        /// </summary>
        void Awake()
        {
            InitPacket();

            _communicator.CreateFacade();
            AddPacketEvent(_packetControl.OnPacket);
            AddConnectEvent(GameServerReconnectCallback);
            // Replaces the one-second default with the balance-table reconnect interval.
            _reconnectInterval = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Reconnecting_Interval);
            _resultData = new ResultData();
        }

        /// <summary>
        /// Only GAME-server connect results are considered. The listed codes map to CONNECTED or
        /// RECONNECT_FAIL, and any other code leaves the pending state as it was.
        /// </summary>
        void GameServerReconnectCallback(uint code, Communicator.SERVER_TYPE type)
        {
            if (Communicator.SERVER_TYPE.GAME != type)
                return;

            switch (code)
            {
                case 131216:
                    _reconnectState = eReconnectState.CONNECTED;
                    break;
                case 131232:
                case 131264:
                    _reconnectState = eReconnectState.RECONNECT_FAIL;
                    break;
            }
        }

        /// <summary>
        /// Pumps the communicator, then acts on any reconnect state recorded since the previous
        /// frame.
        /// </summary>
        void Update()
        {
            _communicator.Update();
            ProcessReconnect();
        }

        /// <summary>
        /// A one-shot state machine. RECONNECT schedules ReConnectToGameServer after the configured
        /// interval. CONNECTED cancels any such pending call. RECONNECT_FAIL drops the server type
        /// to NONE and shows the connection-failure popup. The state is reset to NONE afterwards.
        /// </summary>
        void ProcessReconnect()
        {
            switch (_reconnectState)
            {
                case eReconnectState.RECONNECT:
                    // Invoke by name only schedules the call; a later CONNECTED result cancels it.
                    Invoke("ReConnectToGameServer", _reconnectInterval);
                    break;
                case eReconnectState.CONNECTED:
                    CancelInvoke("ReConnectToGameServer");
                    break;
                case eReconnectState.RECONNECT_FAIL:
                    // Server type NONE is set before the popup so the rest of the client no longer
                    // treats the game connection as live.
                    _communicator._ServerType = Communicator.SERVER_TYPE.NONE;

                    BLUtils.CreatePVPConnectFailPopup();
                    break;
            }
            // Clearing here keeps each recorded state from repeating its action on following
            // frames.
            _reconnectState = eReconnectState.NONE;
        }

        /// <summary>
        /// Groups registration by packet namespace. Each group must finish before packets can be
        /// routed, which is why Awake calls this first.
        /// </summary>
        void InitPacket()
        {
            InitLoginPacket();
            InitNWarPacket();
            InitNRoomPacket();
            InitNMapPacket();
            InitNActionPacket();
            InitNAIPacket();
            InitResultPacket();
            InitChatPacket();

            // Lobby matching, team, skill and debug packets are registered here rather than in a
            // group method.
            RegisterPacket(Share.Packet.NGame.NBattle.NLobby.SA_QuickMatching.dwCode, typeof(Share.Packet.NGame.NBattle.NLobby.SA_QuickMatching), On_SA_QuickMatching);
            RegisterPacket(Share.Packet.NGame.NBattle.NLobby.SA_TutorialMatch.dwCode, typeof(Share.Packet.NGame.NBattle.NLobby.SA_TutorialMatch), ON_SA_TutorialMatching);
            RegisterPacket(Share.Packet.NGame.NBattle.NLobby.SA_RegistTeam.dwCode, typeof(Share.Packet.NGame.NBattle.NLobby.SA_RegistTeam), On_SA_RegistTeam);
            RegisterPacket(Share.Packet.NGame.NBattle.NLobby.SA_JoinTeam.dwCode, typeof(Share.Packet.NGame.NBattle.NLobby.SA_JoinTeam), On_SA_JoinTeam);
            RegisterPacket(Share.Packet.NGame.NBattle.NSkill.SA_LevelUp.dwCode, typeof(Share.Packet.NGame.NBattle.NSkill.SA_LevelUp), On_SA_LevelUp);
            RegisterPacket(Share.Packet.NGame.NBattle.NSkill.SN_LevelUp.dwCode, typeof(Share.Packet.NGame.NBattle.NSkill.SN_LevelUp), On_SN_LevelUp);
            RegisterPacket(Share.Packet.NGame.NBattle.NDebug.SN_TestAction.dwCode, typeof(Share.Packet.NGame.NBattle.NDebug.SN_TestAction), On_SN_TestAction);
            RegisterPacket(Share.Packet.NGame.NBattle.NDebug.SA_Command.dwCode, typeof(Share.Packet.NGame.NBattle.NDebug.SA_Command), On_SA_DebugCommand);
        }

        /// <summary>
        /// Registers the login, join, user-info, map-info, connection, logout and server-move
        /// replies handled during the connection phase.
        /// </summary>
        void InitLoginPacket()
        {
            //NLoginPacket
            RegisterPacket(Share.Packet.NLogin.NIdentity.SA_Login.dwCode, typeof(Share.Packet.NLogin.NIdentity.SA_Login), On_SA_Login);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SA_Join.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SA_Join), On_SA_Join);
            RegisterPacket(Share.Packet.NGame.NLocation.NData.SN_Info.dwCode, typeof(Share.Packet.NGame.NLocation.NData.SN_Info), On_SN_MyInfo);
            RegisterPacket(Share.Packet.NGame.NLocation.NData.SN_MapInfo.dwCode, typeof(Share.Packet.NGame.NLocation.NData.SN_MapInfo), On_SN_MapInfo);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SA_UserConnect.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SA_UserConnect), On_SA_UserConnect);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SA_DirectUserConnect.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SA_DirectUserConnect), On_SA_DirectUserConnect);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SN_DisConnect.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SN_DisConnect), On_SN_DisConnect);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SA_Logout.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SA_Logout), On_SA_Logout);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SN_Away.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SN_Away), On_SN_Away);
            RegisterPacket(Share.Packet.NGame.NLocation.NIdentity.SA_AwayJoin.dwCode, typeof(Share.Packet.NGame.NLocation.NIdentity.SA_AwayJoin), On_SA_AwayJoin);
        }

        /// <summary>
        /// Registers in-battle broadcast messages for emotes, commands, level changes and kill
        /// events.
        /// </summary>
        void InitNWarPacket()
        {
            //NWarPacket
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_Emotion.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_Emotion), On_SN_Emotion);
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_Command.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_Command), On_SN_Command);
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_ChangeLevel.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_ChangeLevel), On_SN_ChangeLevel);
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_KillEvent.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_KillEvent), On_SN_killEvent);
        }

        /// <summary>
        /// Registers room, matching, hero-selection, loading and timing messages exchanged before
        /// and around the battle.
        /// </summary>
        void InitNRoomPacket()
        {
            //NRoomPacket
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_Info.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_Info), On_SN_Info);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_TeamInfo.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_TeamInfo), On_SN_TeamInfo);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SA_Leave.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SA_Leave), On_SA_Leave);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_LeaveUser.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_LeaveUser), On_SN_LeaveUser);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTime.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTime), On_SN_SelectHeroTime);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTimeCancel.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTimeCancel), On_SN_SelectHeroTimeCancel);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_UserList.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_UserList), On_SN_UserList);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_UserListEnd.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_UserListEnd), On_SN_UserListEnd);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_Ready.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_Ready), On_SN_Ready);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SA_Ready.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SA_Ready), On_SA_Ready);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_GameStart.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_GameStart), On_SN_GameStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_Order.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_Order), On_SN_Order);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_OrderList.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_OrderList), On_SN_OrderList);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_LoadingComplete.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_LoadingComplete), On_SN_LoadComplete);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_LoadingPercent.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_LoadingPercent), On_SN_LoadingPercent);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SA_MatchingStart.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SA_MatchingStart), On_SA_MatchingStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MatchingStart.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MatchingStart), On_SN_MatchingStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_Matching.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_Matching), ON_SN_Matching);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MapInfoSetting.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MapInfoSetting), On_SN_MapInfoSetting);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_ChangeMaster.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_ChangeMaster), On_SN_ChangeMaster);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MasterInfo.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MasterInfo), On_SN_MasterInfo);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SA_ChageCrest.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SA_ChageCrest), On_SA_ChageCrest);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_TimeSync.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_TimeSync), On_SN_TimeSync);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SA_MatchingCancel.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SA_MatchingCancel), On_SA_MatchingCancel);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MatchingCancel.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MatchingCancel), On_SN_MatchingCancel);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReadyStart.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReadyStart), On_SN_MatchingReadyStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReady.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReady), On_SN_MatchingReady);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReStart.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MatchingReStart), On_SN_MatchingReStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_ExperienceHeroList.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_ExperienceHeroList), On_SN_ExperienceHeroList);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_HeroSelecting.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_HeroSelecting), On_SN_HeroSelecting);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_HeroStampInfo.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_HeroStampInfo), On_HeroStampInfo);
            RegisterPacket(Share.Packet.NGame.NBattle.NRoom.SN_MoveLoby.dwCode, typeof(Share.Packet.NGame.NBattle.NRoom.SN_MoveLoby), On_SN_MoveLoby);
        }

        /// <summary>
        /// Registers map messages for props, field objects, wells, tower occupation and projectile
        /// removal.
        /// </summary>
        void InitNMapPacket()
        {
            //NMapPacket
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_CreateObject.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_CreateObject), On_SN_CreateObject);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_DeleteObject.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_DeleteObject), On_SN_DeleteObject);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_CreateFieldObject.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_CreateFieldObject), On_SN_CreateFieldObject);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_GetFieldObject.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_GetFieldObject), On_SN_GetFieldObject);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SA_Trigger.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SA_Trigger), On_SA_Trigger);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_WellHP.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_WellHP), On_SN_WellHP);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupy.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupy), On_SN_TowerOccupy);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupying.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupying), On_SN_TowerOccupying);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyTry.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyTry), On_SN_TowerOccupyTry);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyStop.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyStop), On_SN_TowerOccupyStop);
            RegisterPacket(Share.Packet.NGame.NBattle.NMap.SN_DeadProjectile.dwCode, typeof(Share.Packet.NGame.NBattle.NMap.SN_DeadProjectile), On_SN_DeadProjectile);
        }

        /// <summary>
        /// Registers per-unit action messages: movement, state, attacks, buffs, death and revival,
        /// summons, tag swaps and AI host hand-over.
        /// </summary>
        void InitNActionPacket()
        {
            //NActionPacket
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Position.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Position), On_SN_Position);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_State.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_State), On_SN_State);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SA_Attack.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SA_Attack), On_SA_Attack);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Attack.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Attack), On_SN_Attack);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_AddBuff.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_AddBuff), On_SN_AddBuff);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_DeleteBuff.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_DeleteBuff), On_SN_DeleteBuff);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SA_Revival.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SA_Revival), On_SA_Revival);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Revival.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Revival), On_SN_Revival);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Dead.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Dead), On_SN_Dead);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_ChangePlayer.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_ChangePlayer), On_SN_ChangePlayer);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Condition.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Condition), On_SN_Condition);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_Summon.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_Summon), On_SN_Summon);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_LastPlayerDead.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_LastPlayerDead), On_SN_LastPlayerDead);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SA_TagPlayer.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SA_TagPlayer), On_SA_TagPlayer);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_TagPlayer.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_TagPlayer), On_SN_TagPlayer);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_AIHostStart.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_AIHostStart), On_SN_AIHostStart);
            RegisterPacket(Share.Packet.NGame.NBattle.NAction.SN_AIHostStop.dwCode, typeof(Share.Packet.NGame.NBattle.NAction.SN_AIHostStop), On_SN_AIHostStop);
        }

        /// <summary>
        /// Registers server-driven AI messages for minions: entering, acting, targeting and
        /// attacking.
        /// </summary>
        void InitNAIPacket()
        {
            RegisterPacket(Share.Packet.NGame.NBattle.NAI.SN_Enter.dwCode, typeof(Share.Packet.NGame.NBattle.NAI.SN_Enter), On_AI_SN_Enter);
            RegisterPacket(Share.Packet.NGame.NBattle.NAI.SN_Action.dwCode, typeof(Share.Packet.NGame.NBattle.NAI.SN_Action), On_AI_SN_Action);
            RegisterPacket(Share.Packet.NGame.NBattle.NAI.SN_Attack.dwCode, typeof(Share.Packet.NGame.NBattle.NAI.SN_Attack), On_AI_SN_Attack);
            RegisterPacket(Share.Packet.NGame.NBattle.NAI.SN_Target.dwCode, typeof(Share.Packet.NGame.NBattle.NAI.SN_Target), On_AI_SN_Target);
        }

        /// <summary>
        /// Each battle mode has its own result packet. All three handlers end in SetBaseData, which
        /// fires OnResult.
        /// </summary>
        void InitResultPacket()
        {
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_ResultDeathMatch.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_ResultDeathMatch), ON_Result_DeathMatch);
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_ResultTagMatch.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_ResultTagMatch), ON_Result_TagMatch);
            RegisterPacket(Share.Packet.NGame.NBattle.NWar.SN_ResultTeamMatch.dwCode, typeof(Share.Packet.NGame.NBattle.NWar.SN_ResultTeamMatch), ON_Result_TeamMatch);
        }

        /// <summary>
        /// Player chat and server notices share one payload object but fire different callbacks.
        /// </summary>
        void InitChatPacket()
        {
            RegisterPacket(Share.Packet.NGame.NBattle.NChat.SN_Chat.dwCode, typeof(Share.Packet.NGame.NBattle.NChat.SN_Chat), On_SN_Chat);
            RegisterPacket(Share.Packet.NGame.NBattle.NChat.SN_Notify.dwCode, typeof(Share.Packet.NGame.NBattle.NChat.SN_Notify), On_SN_Notify);
        }

        /// <summary>
        /// Returns immediately while a countdown is already active, so a repeated death notice does
        /// not start a second coroutine.
        /// </summary>
        public void StartRevivalTime(int spawnTime)
        {
            if (_isDead)
                return;
            _isDead = true;
            StartCoroutine(UpdateRevivalTime(spawnTime));
        }

        /// <summary>
        /// The count is reported before each wait, so the first value appears at once. For example,
        /// time 3 reports 3, 2, 1 and 0 one second apart, then stops at zero. If _isDead is cleared
        /// meanwhile, the loop exits at its next check without reaching zero.
        /// </summary>
        IEnumerator UpdateRevivalTime(int time)
        {
            var delay = new WaitForSeconds(1f);
            int revivalTime = time;
            while (_isDead)
            {
                _CallbackControl.OnCallback(CallbackName.OnRevivalCount, revivalTime);

                if (0 >= revivalTime)
                    break;

                yield return delay;
                --revivalTime;
            }
        }

        /// <summary>
        /// The same code keys both tables: TypeTree maps it to the message type, and the packet
        /// control maps it to the handler that receives the decoded Message.
        /// </summary>
        void RegisterPacket(uint code, Type type, Action<Message> func)
        {
            TypeTree.Add(code, type);
            _packetControl.RegisterPacket(code, func);
        }

        /// <summary>
        /// Delegates to the current match, which builds and stores the PlayerInfo for the given
        /// user data.
        /// </summary>
        PlayerInfo AddPlayer(Share.Standard.NGame.NLogic.NUser.Data data)
        {
            return _match.AddPlayer(data);
        }

        void ClearAll()
        {
            _match.ClearAll();
        }

        /// <summary>
        /// Removal by UID. The private overload below removes by user name through the same match.
        /// </summary>
        public void RemovePlayerInfo(ushort uID)
        {
            _match.RemovePlayerInPlayerInfo(uID);
        }

        void RemovePlayerInfo(string userName)
        {
            _match.RemovePlayerInPlayerInfo(userName);
        }

        private void LogError(int error)
        {
            if (0 == error)
                return;
        }

        /// <summary>
        /// Returns true when a popup was shown, so callers stop processing the reply. The connect
        /// timeout is cancelled first for every code, including success. Codes outside the listed
        /// enum values return false without a popup, just like Success.
        /// </summary>
        bool OpenErrorPopup(int error)
        {
            LogError(error);
            CancleConnectErrorInvoke();
            // The int is cast to the login error enum; numbers with no named member fall through
            // to the final return false.
            switch ((Standard.NLogin.NError.Enum)error)
            {
                case Standard.NLogin.NError.Enum.DuplicateAccountNo:
                    OpenErrorStringPop("Duplicate_Login_Erorr");
                    return true;
                case Standard.NLogin.NError.Enum.ServerEnterFull:
                    OpenErrorStringPop("pvp_lobby_login_full");
                    return true;
                case Standard.NLogin.NError.Enum.CantServerConnect:
                    OpenErrorStringPop("league_server_connect_error");
                    return true;
                // All of these connection-related failures share one generic message.
                case Standard.NLogin.NError.Enum.NotReadyServer:
                case Standard.NLogin.NError.Enum.NotExistAccountNo:
                case Standard.NLogin.NError.Enum.NotFindPlayer:
                case Standard.NLogin.NError.Enum.NotReceiveCharListData:
                case Standard.NLogin.NError.Enum.NotAttentionServerIP:
                case Standard.NLogin.NError.Enum.ProcessingLogout:
                case Standard.NLogin.NError.Enum.OnlineUser:
                case Standard.NLogin.NError.Enum.NotDisConnectUser:
                case Standard.NLogin.NError.Enum.GototheFinalPosition:
                case Standard.NLogin.NError.Enum.Timeout:
                case Standard.NLogin.NError.Enum.Cancel:
                    OpenErrorStringPop("Connecting_PingOver");
                    return true;
                case Standard.NLogin.NError.Enum.Success:
                    return false;

            }
            return false;
        }

        /// <summary>
        /// The popup's confirm handler ignores its bool argument and always leads to
        /// NetErrorMoveLobby.
        /// </summary>
        private void OpenErrorStringPop(string stringKey)
        {
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString(stringKey), (bool onClick) => { NetErrorMoveLobby(); });
        }

        /// <summary>
        /// In the tutorial death-match case the app is logged out and restarted instead. Otherwise
        /// the client logs out, releases this singleton and all UI, loads the Loading scene, and
        /// queues a shortcut back to the hall or arena main screen based on the static mode index.
        /// Modes outside the switch get no shortcut.
        /// </summary>
        private void NetErrorMoveLobby()
        {
            if (SingletonMono<TutorialManager>.Instance.IsDeathMath())
            {
                Singleton<NetWorkErrorManager>._Instance.LogoutWithRestartApp();
                return;
            }

            OnLogout();
            // The static mode index read below survives this release, so the switch still sees the
            // mode of the finished battle.
            SingletonMono<NetWorker>.Release();
            UIManager._Instance.ReleaseAll();
            SceneLoader.LoadScene(eBLSceneName.Loading);
            switch (UIBattleInfoPvp._PvPModeIndex)
            {
                case eBattleModeType.Warrior_Hall_League_AttDef:
                case eBattleModeType.Warrior_Hall_League_Domin:
                case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
                case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                    SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Warrior_Hall_Main, null, 0);
                    break;
                case eBattleModeType.Arena_DeathMatch:
                case eBattleModeType.Arena_TagMatch:
                    SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Arena_Main, null, 0);
                    break;
            }
        }

        /// <summary>
        /// The server works in integer thousandths of a unit. CeilToInt rounds toward positive
        /// infinity: 0.5004 becomes 500.4 and then 501, while -0.5004 becomes -500.4 and then -500.
        /// </summary>
        public int Client2ServerPos(float pos)
        {
            return Mathf.CeilToInt(pos * 1000f);
        }

        /// <summary>
        /// The inverse scale of Client2ServerPos. Rounding is not undone, so 501 comes back as
        /// 0.501 rather than the original 0.5004.
        /// </summary>
        private Vector2 Server2ClientPos(int x, int y)
        {
            return new Vector2(x * 0.001f, y * 0.001f);
        }

        private Vector2 Server2ClientPos(Position pos)
        {
            return Server2ClientPos(pos.dwX, pos.dwY);
        }

        /// <summary>
        /// TypeTree is static, so it is cleared here and repopulated by the next instance's Awake.
        /// The loading callback is replaced with a no-op so SceneLoader stops reporting progress to
        /// this destroyed object.
        /// </summary>
        void OnDestroy()
        {
            _communicator.ClearFacade();
            _communicator.ClearChannel();
            TypeTree.Clear();
            SceneLoader.SetLoadingCallback((float value) => { });
        }

        /// <summary>
        /// Unknown UIDs are ignored. The raw server coordinates in thousandths, the start tick, the
        /// direction and the movement type go to the object, which does its own conversion.
        /// </summary>
        void On_SN_Position(Message msg)
        {
            SN_Position data = (SN_Position)msg.Data;
            NetworkObject g = _match.Find(data.wUID);
            if (null == g)
                return;
            g.OnPosition(data.stPosion.dwX, data.stPosion.dwY, data.dwStartTick, data.stPosion.byDirection, (eUnitStateType)data.eType);
        }

        /// <summary>
        /// The reply to the local player's attack carries the target's remaining HP. The server
        /// value overwrites the client's HP and is not merged with it.
        /// </summary>
        void On_SA_Attack(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SA_Attack data = (Share.Packet.NGame.NBattle.NAction.SA_Attack)msg.Data;
            NetworkObject t = _Match.Find(data.wTargetUID);
            if (null == t)
                return;
            t._Unit._HPCurrent = (int)data.nRemainHP;
        }

        /// <summary>
        /// Attack notices from UIDs the match reports as AI are dropped. In the shown code,
        /// SetAiHostStart adds UIDs to that set. Both attacker and target must be known for the hit
        /// to be applied.
        /// </summary>
        void On_SN_Attack(Message msg)
        {
            SN_Attack data = (SN_Attack)msg.Data;
            if (_Match.IsAIUID(data.wUID))
                return;
            NetworkObject a = _Match.Find(data.wUID);
            NetworkObject t = _Match.Find(data.wTargetUID);
            if (null == t || null == a )
                return;
            t.OnAttacked(a._Unit, data.stInfo);
        }

        /// <summary>
        /// Passes the lookup result to OnChangeLevel unchecked, so the ChangeLevelData sent to
        /// listeners can carry a null object for an unknown UID.
        /// </summary>
        void On_SN_ChangeLevel(Message msg)
        {
            Share.Packet.NGame.NBattle.NWar.SN_ChangeLevel data = (Share.Packet.NGame.NBattle.NWar.SN_ChangeLevel)msg.Data;
            NetworkObject g = _Match.Find(data.wUID);
            OnChangeLevel(g, data.stLevelInfo);
        }

        /// <summary>
        /// Refills the shared KillEvent with the killer, victim, count and event type, then fires
        /// OnKillEvent.
        /// </summary>
        void On_SN_killEvent(Message msg)
        {
            Share.Packet.NGame.NBattle.NWar.SN_KillEvent data = (Share.Packet.NGame.NBattle.NWar.SN_KillEvent)msg.Data;
            KillEvent killEvent = _killEvent;
            killEvent.killerID = data.wKillerIndex;
            killEvent.victimID = data.wVictimIndex;
            killEvent.count = data.wCount;
            killEvent.eventType = data.eEvent;
            _CallbackControl.OnCallback(CallbackName.OnKillEvent, killEvent);
        }

        /// <summary>
        /// Server-driven state change. The byte values are cast to eUnitStateType, and unknown UIDs
        /// are ignored.
        /// </summary>
        void On_SN_State(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_State data = (Share.Packet.NGame.NBattle.NAction.SN_State)msg.Data;
            NetworkObject n = _match.Find(data.wUID);
            if (null == n)
                return;
            n.ChangeState((eUnitStateType)data.byState, data.byDirection);
        }

        /// <summary>
        /// The reply to the local skill level-up request. The object is always the local player's,
        /// and Error is copied so listeners can tell a refused upgrade from a successful one.
        /// </summary>
        void On_SA_LevelUp(Message msg)
        {
            Share.Packet.NGame.NBattle.NSkill.SA_LevelUp data = (Share.Packet.NGame.NBattle.NSkill.SA_LevelUp)msg.Data;
            MineSkillLevelUpData d = _levelUpMine;
            d.netObject = _Match.GetMyObject();
            d.level = data.byLevel;
            d.slot = data.bySlot;
            d.reaminPoint = data.byReaminPoint;
            d.Error = data.nError;
            _CallbackControl.OnCallback(CallbackName.OnMineSkillLevelUp, d);
        }

        /// <summary>
        /// Another unit's skill level-up, with its attack and defence levels. The lookup is
        /// unchecked, so netObject may be null for an unknown UID.
        /// </summary>
        void On_SN_LevelUp(Message msg)
        {
            Share.Packet.NGame.NBattle.NSkill.SN_LevelUp data = (Share.Packet.NGame.NBattle.NSkill.SN_LevelUp)msg.Data;
            ThereSkillLevelUpData d = _levelUpThere;
            d.netObject = _Match.Find(data.wUID);
            d.slot = data.bySlot;
            d.level = data.wLevel;
            d.atkLevel = data.wAttLevel;
            d.defLevel = data.wDefLevel;
            _CallbackControl.OnCallback(CallbackName.OnThereSkillLevelUp, d);
        }

        void On_SN_TestAction(Message msg)
        {
            Share.Packet.NGame.NBattle.NDebug.SN_TestAction data = (Share.Packet.NGame.NBattle.NDebug.SN_TestAction)msg.Data;
        }

        void On_SA_DebugCommand(Message msg)
        {
            Share.Packet.NGame.NBattle.NDebug.SA_Command data = (Share.Packet.NGame.NBattle.NDebug.SA_Command)msg.Data;
        }

        /// <summary>
        /// The death is processed only when the target, its unit, the killer and the killer's unit
        /// all exist. Otherwise nothing changes, not even the target's state. Passive effects that
        /// trigger on death run before the unit is marked dead.
        /// </summary>
        void On_SN_Dead(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_Dead data = (Share.Packet.NGame.NBattle.NAction.SN_Dead)msg.Data;
            NetworkObject k = _match.Find(data.wKillerIndex);
            NetworkObject t = _match.Find(data.wTargetIndex);
            if (null == t )
                return;

            if (null == t._Unit || null == k || null == k._Unit)
                return;

            t._Unit.RunPassiveTermsWhenDead(k._Unit);

            // For players, a kill score is reported. When the local player died, the player's
            // death handling and the countdown from the server's respawn seconds start. Non-player
            // units are instead removed from the match and from the unit manager.
            if (t is NetworkPlayer)
            {
                KillScore d = _killScore;
                d.Init(data.wKillerIndex, data.wTargetIndex, data.wKillCount, data.wRespawnSec);
                _CallbackControl.OnCallback(CallbackName.OnKillScore, d);


                if (data.wTargetIndex == _match._MyUID)
                {
                    GetMyPlayer().OnDead();
                    StartRevivalTime(data.wRespawnSec);
                }
            }
            else
            {
                _Match.RemoveNetObject(data.wTargetIndex);

				// The target's unit is removed from UnitManager here, yet it is still used below
				// to stop minion attacks, zero HP and force the dead state.
				SingletonScene<UnitManager>.Instance.RemoveUnit(t._Unit, true);
            }

            // AI중단,
            t._Unit.OnAttackStop_Minions();
            t._Unit._HPCurrent = 0;
            t._Unit.ChangeState_DeadForce();
            // Listeners receive the unit after its HP is 0 and its dead state has been forced.
            _CallbackControl.OnCallback(CallbackName.OnDeadUnit, t._Unit);
        }

        /// <summary>
        /// The summon is created from the master's unit at the server position converted from
        /// thousandths. If no unit results, nothing is registered. An existing NetworkObject on the
        /// summon is reused before a new one is added, and it takes the server's slave UID.
        /// </summary>
        void On_SN_Summon(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_Summon data = (Share.Packet.NGame.NBattle.NAction.SN_Summon)msg.Data;
            NetworkObject n = _Match.Find(data.wMasterUID);
            DataForm.SummonInfo summonInfo = GameData.GetTable<DataTable.SummonInfo>().GetData((int)data.nSummonDataIndex);
            Unit summon = n._Unit.CreateSummon(summonInfo, data.bySkillLevel, Server2ClientPos(data.stPosion));
            if (null == summon)
                return;

            NetworkObject summonObject = summon.gameObject.GetComponent<NetworkObject>();
            if (null == summonObject)
                summonObject = summon.gameObject.AddComponent<NetworkObject>();
            summonObject._UID = data.wSlaveUID;
            summonObject._Unit = summon;

            // A summon whose master is the local player is switched to client-run AI that reports
            // to the server. Other summons are marked not mine and have their AI stopped, so they
            // follow network messages only.
            if (data.wMasterUID == _Match._MyUID)
            {
                summon.StopAI();
                RunAIMode(summonObject);
            }
            else
            {
                summon._isMine = false;
                summon.StopAI();
            }

            // Colours are relative to the local player. A server team equal to the local team
            // becomes Blue and any other becomes Red, so the local side always shows as Blue.
            eTeamType team = Match._MyTeamColor == data.eTeam ? eTeamType.Blue : eTeamType.Red;
            summon.ChangeTeam(team, Match._MyTeamColor);
            if (null != summonObject)
                _Match.AddNetObject(summonObject);
        }

        /// <summary>
        /// The deltas are computed before the unit is overwritten. For example, HP 80 with a packet
        /// HP of 100 gives addHP 20, then HP is set to 100. Listeners therefore see the unit still
        /// holding the old values.
        /// </summary>
        void On_SN_Condition(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_Condition data = (Share.Packet.NGame.NBattle.NAction.SN_Condition)msg.Data;
            NetworkObject n = _match.Find(data.wUID);
            if (null == n)
                return;
            ConditionData d = _conditionData;
            d.unit = n._Unit;
            d.addHP = (int)(data.nHP - n._Unit._HPCurrent);
            d.addMP = (int)(data.nMP - n._Unit._MPCurrent);
            _CallbackControl.OnCallback(CallbackName.OnCondition, d);

            n._Unit._HPCurrent = (int)data.nHP;
            n._Unit._MPCurrent = (int)data.nMP;
        }

        /// <summary>
        /// Refills the shared EmotionData with the sender UID and emote index.
        /// </summary>
        void On_SN_Emotion(Message msg)
        {
            Share.Packet.NGame.NBattle.NWar.SN_Emotion data = (Share.Packet.NGame.NBattle.NWar.SN_Emotion)msg.Data;
            EmotionData d = _emotionData;
            d.uID = data.wUID;
            d.emotion = data.byIndex;
            _CallbackControl.OnCallback(CallbackName.OnEmotion, d);
        }

        /// <summary>
        /// The command coordinates are passed on exactly as the packet gives them.
        /// </summary>
        void On_SN_Command(Message msg)
        {
            Share.Packet.NGame.NBattle.NWar.SN_Command data = (Share.Packet.NGame.NBattle.NWar.SN_Command)msg.Data;
            CommandData d = _commandData;
            d.uID = data.wUID;
            d.x = data.nX;
            d.y = data.nY;
            _CallbackControl.OnCallback(CallbackName.OnCommand, d);
        }

        /// <summary>
        /// Revival replies with a nonzero error are ignored. For the local player, the countdown
        /// flag is cleared and a final count of 0 is reported. The revived player is then placed at
        /// the spawn point, its level and stats are refreshed, position sending resumes, AI starts
        /// after a one-second delay if it is AI-hosted, and its forest condition is cleared.
        /// </summary>
        void On_SA_Revival(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SA_Revival data = (Share.Packet.NGame.NBattle.NAction.SA_Revival)msg.Data;
            if (data.nError != 0)
                return;
            NetworkPlayer p = _Match.Find(data.wUID) as NetworkPlayer;

            if (_Match.IsMine((ushort)p._UID))
            {
                _isDead = false;
                _CallbackControl.OnCallback(CallbackName.OnRevivalCount, 0);
            }

            SetPositionAndDir(p._Unit, data.bySpawnindex);
            UpdateLevelAndRegen(p, data.stLevelInfo);
            p.StartSendPosition();
            StartCoroutine(StartAI(p, data.wUID));
            _Match._MapControl.ClearForestConditon(p);
        }

        /// <summary>
        /// Revival broadcasts for AI UIDs are skipped. For other players the unit is hidden at once
        /// and shown again one second later by StartRevival.
        /// </summary>
        void On_SN_Revival(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_Revival data = (Share.Packet.NGame.NBattle.NAction.SN_Revival)msg.Data;


            if (_Match.IsAIUID(data.wUID)) //시체가 몬스터 일 때
                return;

            NetworkObject netObject = _Match.Find(data.wUID);
            netObject._Unit.SetActive(false);
            StartCoroutine(StartRevival(netObject, data));
        }

        /// <summary>
        /// After the one-second wait, the player's snapshots are cleared before it is moved to the
        /// spawn point. UpdateLevelAndRegen then reactivates the unit and re-enables position
        /// lerping.
        /// </summary>
        IEnumerator StartRevival(NetworkObject player, Share.Packet.NGame.NBattle.NAction.SN_Revival data)
        {
            yield return _waitForRevival;

            NetworkPlayer netPlayer = player as NetworkPlayer;
            netPlayer.ClearSnapShot();
            SetPositionAndDir(player._Unit, data.bySpawnindex);
            UpdateLevelAndRegen(netPlayer, data.stLevelInfo);
            //시체가 플레이어 일 때 처리
        }

        /// <summary>
        /// After one second, the AI runs only when the UID is still in the match's AI set, meaning
        /// this client hosts that unit's AI.
        /// </summary>
        IEnumerator StartAI(NetworkPlayer player, ushort uID)
        {
            yield return _waitForStartAI;

            //시체가 AI 일 때
            if (_Match.IsAIUID(uID))
                player._Unit.RunAI(false);
        }

        /// <summary>
        /// Looks up the spawn data by index, then sets the unit's position and facing from it.
        /// </summary>
        void SetPositionAndDir(Unit unit, byte spawnIndex)
        {
            SpawnPoint sp = SpawnPointControl.GetSpawnData(spawnIndex);
            unit._Position = sp._Pos;
            unit.LookAt(sp._Dir);
        }

        /// <summary>
        /// The unit is reactivated first, then level, regen and interpolation are restored in that
        /// order. Stats are reapplied from the server's level info even when the level has not
        /// changed.
        /// </summary>
        void UpdateLevelAndRegen(NetworkPlayer player, LevelInfo levelInfo)
        {
            Unit unit = player._Unit;
            unit.SetActive(true);
            CheckLevel(player, levelInfo);
            Regen(player, levelInfo.byLevel, levelInfo.byAttLevel, levelInfo.byDefLevel);
            player.SetPositionLerpFlag(true);
        }

        /// <summary>
        /// Only an increase is reported. A level of 5 against a unit at 4 fires OnChangeLevel,
        /// while 4 or lower does nothing.
        /// </summary>
        void CheckLevel(NetworkObject player, LevelInfo levelInfo)
        {
            if (levelInfo.byLevel > player._Unit._UnitLevel)
                OnChangeLevel(player, levelInfo);
        }

        void Regen(NetworkPlayer netPlayer, int level, int atkLevel, int defLevel)
        {
            netPlayer._Unit.OnRegenNetwork(level, atkLevel, defLevel);
        }

        /// <summary>
        /// Refills the shared ChangeLevelData with every field of the server's level info, then
        /// fires OnChangeLevel.
        /// </summary>
        void OnChangeLevel(NetworkObject netUnit, LevelInfo levelInfo)
        {
            ChangeLevelData d = _levelData;
            d.netObject = netUnit;
            d.level = levelInfo.byLevel;
            d.maxExp = levelInfo.nMaxExp;
            d.point = levelInfo.byPoint;
            d.exp = levelInfo.nExp;
            d.defLevel = levelInfo.byDefLevel;
            d.atkLevel = levelInfo.byAttLevel;
            _CallbackControl.OnCallback(CallbackName.OnChangeLevel, d);
        }

        /// <summary>
        /// Adds the server's buff index and level to the unit. The third argument is null here.
        /// </summary>
        void On_SN_AddBuff(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_AddBuff data = (Share.Packet.NGame.NBattle.NAction.SN_AddBuff)msg.Data;
            NetworkObject netObject = _match.Find(data.wUID);

            if (null == netObject)
                return;

            int buffIndex = (int)data.dwBuffIndex;
            int buffLevel = data.byLevel;
            netObject._Unit.AddBuff(buffIndex, buffLevel, null);
        }

        /// <summary>
        /// Unknown UIDs are ignored. The buff is removed by its table index.
        /// </summary>
        void On_SN_DeleteBuff(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_DeleteBuff data = (Share.Packet.NGame.NBattle.NAction.SN_DeleteBuff)msg.Data;
            NetworkObject netObject = _match.Find(data.wUID);

            if (null == netObject)
                return;

            netObject._Unit.RemoveBuff((int)data.dwBuffIndex);
        }

        /// <summary>
        /// Props are created and deactivated through the current match's map control, keyed by the
        /// server's object index.
        /// </summary>
        void On_SN_CreateObject(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_CreateObject data = (Share.Packet.NGame.NBattle.NMap.SN_CreateObject)msg.Data;
            _match._MapControl.CreateProp(data.dwOjectIndex, data.dwPropIndex, data.bySlot);
        }

        void On_SN_DeleteObject(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_DeleteObject data = (Share.Packet.NGame.NBattle.NMap.SN_DeleteObject)msg.Data;
            _match._MapControl.InactiveProp(data.dwOjectIndex);
        }

        /// <summary>
        /// A field object whose table entry syncs on both sides is spawned without an
        /// AttackOperation. It is then registered in the match under the server UID, so
        /// SN_GetFieldObject can find it. Any other field object gets an AttackOperation built from
        /// the owner's unit, team, attack type and skill slot, and is not registered.
        /// </summary>
        void On_SN_CreateFieldObject(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_CreateFieldObject data = (Share.Packet.NGame.NBattle.NMap.SN_CreateFieldObject)msg.Data;
            var fieldInfo = GameData.GetTable<DataTable.FieldObject>().GetData((eFieldObjectID)data.dwTableIndex);
            var ownerInfo = _Match.Find(data.wOwnerUID);
            eTeamType team = (eTeamType)data.byTeamtype;
            AttackOperation attackOperation = null;

            bool isForceSpawn 
                = eFieldObjectSync.both == fieldInfo.Sync;
            if (false == isForceSpawn)
                attackOperation = new AttackOperation(ownerInfo._Unit, team, (eAtkType)data.atkType, (eSkillSlot)data.skillSlot);

            GameObject gObject 
                = SingletonScene<FieldObjectManager>.Instance.SpawnObject(ownerInfo._Unit, 
                team, Server2ClientPos(data.dwX, data.dwY), fieldInfo, attackOperation);

            // Only synced objects get a NetworkObject. An existing one is reused, or else a
            // NetworkFieldObject is added. Its collider source is initialised with null before
            // registration.
            if (isForceSpawn)
            {
                FieldObject.Object fieldObject = gObject.GetComponent<FieldObject.Object>();
                fieldObject.InitColliderSource(null);
                NetworkObject netComponent = gObject.GetComponent<NetworkObject>();
                if (null == netComponent)
                    netComponent = gObject.AddComponent<NetworkFieldObject>();

                netComponent._UID = data.wObjectUID;
                _Match.AddNetObject(netComponent);
            }
        }

        /// <summary>
        /// Removal is requested even for an unknown UID. OnDead is called only when the object
        /// existed before removal.
        /// </summary>
        void On_SN_GetFieldObject(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_GetFieldObject data = (Share.Packet.NGame.NBattle.NMap.SN_GetFieldObject)msg.Data;
            var fObject = _Match.Find(data.wObjectUID);
            _Match.RemoveNetObject(data.wObjectUID);

            if (null != fObject)
                fObject.OnDead();
        }

        /// <summary>
        /// A byCrash of 1 means a crash, and any other value means no crash. The owner's unit
        /// resolves the projectile by its UID.
        /// </summary>
        void On_SN_DeadProjectile(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_DeadProjectile data = (Share.Packet.NGame.NBattle.NMap.SN_DeadProjectile)msg.Data;
            NetworkObject netObject = _Match.Find(data.wOwnerUID);

            if (null != netObject)
                netObject._Unit.NetSyncProjecTileDead(data.wProjectileUID, 1 == data.byCrash);
        }

        void On_SN_CreateProjectile(Message msg)
        {
        }

        void On_SA_Trigger(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SA_Trigger data = (Share.Packet.NGame.NBattle.NMap.SA_Trigger)msg.Data;
            LogError(data.nError);
        }

        /// <summary>
        /// Refills the shared WellHP with the well's before, current and maximum values, then fires
        /// OnWellHP.
        /// </summary>
        void On_SN_WellHP(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_WellHP data = (Share.Packet.NGame.NBattle.NMap.SN_WellHP)msg.Data;
            WellHP w = _wellData;
            w.id = data.dwOjectIndex;
            w.before = data.nBefore;
            w.current = data.nCurrent;
            w.max = data.nMax;
            _CallbackControl.OnCallback(CallbackName.OnWellHP, w);
        }

        void On_SN_AIHostStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_AIHostStart data = (Share.Packet.NGame.NBattle.NAction.SN_AIHostStart)msg.Data;
            SetAiHostStart(data);
        }

        /// <summary>
        /// This client takes over a user's unit as AI host. Position sending is stopped and
        /// restarted, the object switches to AI updating, the client AI and mode FSM are set up,
        /// and the AI runs. The UID is added to the match's AI set last, which On_SN_Attack and
        /// StartAI check.
        /// </summary>
        void SetAiHostStart(Share.Packet.NGame.NBattle.NAction.SN_AIHostStart data)
        {
            ushort targetUserIndex = data.wTargetUserUID;
            NetworkPlayer np = _Match.Find(targetUserIndex) as NetworkPlayer;
            np.Setup();
            np.StopSendPosition();
            np.StartSendPosition();
            np.SetUpdateAIPlayer();
            np._Unit.SetupClientAI();
            Setup(np._Unit);
            RunAIMode(np);
            _Match.AddAIUserUID(targetUserIndex);
        }

        /// <summary>
        /// Picks the FSM from the static mode index. Warrior Hall modes also prepare the UnitAINC
        /// data for their map. Arena modes only set the FSM, and other modes change nothing.
        /// </summary>
        void Setup(Unit unit)
        {
            UnitAINC ai = unit._AI as UnitAINC;
            switch (UIBattleInfoPvp._PvPModeIndex)
            {                
                case eBattleModeType.Warrior_Hall_League_AttDef:
                case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
                    unit.SetFSM(SingletonScene<UnitFactory.FSMCreator>.Instance._MobaMode);
                    ai.SetMainUnits();
                    ai.InitMobaData();
                    break;
                case eBattleModeType.Warrior_Hall_League_Domin:
                case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                    unit.SetFSM(SingletonScene<UnitFactory.FSMCreator>.Instance._DominationMode);
                    ai.SetTowers();
                    ai.InitDominationData();
                    break;
                case eBattleModeType.Arena_DeathMatch:
                case eBattleModeType.Arena_TagMatch:
                    unit.SetFSM(SingletonScene<UnitFactory.FSMCreator>.Instance._Tutorial_Death);
                    break;
            }
        }

        /// <summary>
        /// The unit is marked as locally owned. Its state changes and successful attacks are routed
        /// to the network object's senders, so the locally run AI reports to the server. StopAIMode
        /// sets _ApplyDamage back to true.
        /// </summary>
        void RunAIMode(NetworkObject netObject)
        {
            Unit u = netObject._Unit;
            u._isMine = true;
            u.SetStateCallBack(netObject.SendState);
            u.SetAttackSucessCallback(netObject.OnAttackSuccess);
            u._CheckDead = false;
            u._ApplyDamage = false;
            u.SetAIStartMode(eAINonBattle.battleMode);
            u.RunAI(false);
        }

        /// <summary>
        /// Reverses SetAiHostStart: position sending stops, the object returns to remote updating,
        /// the AI is stopped, and the UID leaves the AI set.
        /// </summary>
        void On_SN_AIHostStop(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_AIHostStop data = (Share.Packet.NGame.NBattle.NAction.SN_AIHostStop)msg.Data;
            ushort targetUserIndex = data.wTargetUserUID;
            NetworkPlayer np = _Match.Find(targetUserIndex) as NetworkPlayer;
            np.StopSendPosition();
            np.SetUdpateRemotePlayer();
            StopAIMode(np);
            _Match.RemoveAIUserUID(targetUserIndex);
        }

        /// <summary>
        /// No-op lambdas replace the callbacks instead of null, so the unit can still invoke them
        /// without reaching the network object.
        /// </summary>
        void StopAIMode(NetworkObject netObject)
        {
            Unit u = netObject._Unit;
            u.StopAI();
            u._isMine = false;
            u.SetStateCallBack((eUnitStateType type, sbyte dir) => { });
            u.SetAttackSucessCallback((Actor actor, uint skill, AttackInfo attackInfo) => { });
            u._ApplyDamage = true;
        }

        /// <summary>
        /// Map control builds the minion from the server monster data and the local team colour. A
        /// null result is ignored. The minion is registered with both the match and the
        /// UnitManager.
        /// </summary>
        void On_AI_SN_Enter(Message msg)
        {
            Share.Packet.NGame.NBattle.NAI.SN_Enter data = (Share.Packet.NGame.NBattle.NAI.SN_Enter)msg.Data;
            NetworkObject minion = _match._MapControl.GetMinion(data.stMonster, Match._MyTeamColor);
            if (null == minion)
                return;
            _match.AddNetObject(minion);
            SingletonScene<UnitManager>.Instance.AddUnit(minion._Unit);
        }

        /// <summary>
        /// Only the X target is converted from thousandths, so a server value of 12500 becomes
        /// 12.5. When the unit's current state or direction differs from the packet, it is forced
        /// to standing first, then the new state is reserved.
        /// </summary>
        void On_AI_SN_Action(Message msg)
        {
            Share.Packet.NGame.NBattle.NAI.SN_Action data = (Share.Packet.NGame.NBattle.NAI.SN_Action)msg.Data;
            NetworkObject netObject = _match.Find(data.wUID);
            if (null == netObject)
                return;
            StateParam param = new StateParam()
            {
                destX = data.stPosion.dwX * 0.001f,
                elaspsedTime = 0f,
                dir = data.stPosion.byDirection
            };
            if (IsChangeState(netObject, data))
                netObject._Unit.ChangeState_StandingForce();
            netObject._Unit.SetReserveState((eUnitStateType)data.eType, false, false, param);
        }

        /// <summary>
        /// True when either the state type or the facing direction differs. For example, the same
        /// state with a new direction still counts as a change.
        /// </summary>
        bool IsChangeState(NetworkObject o, Share.Packet.NGame.NBattle.NAI.SN_Action data)
        {
            return false == o._Unit._StateManager.IsCurrentStateType((eUnitStateType)data.eType)
                || false == o._Unit.IsSameDirection((eUnitDir)data.stPosion.byDirection);
        }

        /// <summary>
        /// A target UID of 0 means no target, so the unit stops attacking. An unknown target UID
        /// leaves the unit unchanged.
        /// </summary>
        void On_AI_SN_Target(Message msg)
        {
            Share.Packet.NGame.NBattle.NAI.SN_Target data = (Share.Packet.NGame.NBattle.NAI.SN_Target)msg.Data;
            NetworkObject netObject = _Match.Find(data.wUID);
            ushort targetUID = data.wTargetUID;
            if (0 == targetUID)
            {
                if (null != netObject)
                    netObject._Unit.OnAttackStop_Minions();
                return;
            }
            NetworkObject target = _Match.Find(targetUID);
            if (null == target)
                return;
            if (null != netObject)
                netObject._Unit.OnAttack_Minions(target._Unit);
        }

        /// <summary>
        /// The attack is applied only when both the attacker and the target are known.
        /// </summary>
        void On_AI_SN_Attack(Message msg)
        {
            Share.Packet.NGame.NBattle.NAI.SN_Attack data = (Share.Packet.NGame.NBattle.NAI.SN_Attack)msg.Data;
            NetworkObject a = _Match.Find(data.wUID);
            NetworkObject t = _Match.Find(data.wTargetUID);
            if (null == a || null == t)
                return;
            t.OnAttacked(a._Unit, data.stInfo);
        }

        void On_SN_Chat(Message msg)
        {
            Share.Packet.NGame.NBattle.NChat.SN_Chat data = (Share.Packet.NGame.NBattle.NChat.SN_Chat)msg.Data;
            PVPChatData chatData = MakeChatData(data.wUID, data.strNick, data.strChat, data.byType);
            _CallbackControl.OnCallback(CallbackName.OnChat, chatData);
            
        }

       /// <summary>
       /// Server notices reuse the chat payload with id 0, an empty nickname and a fixed team byte,
       /// and fire OnChatNotify instead of OnChat.
       /// </summary>
       void On_SN_Notify(Message msg)
        {
            Share.Packet.NGame.NBattle.NChat.SN_Notify data = (Share.Packet.NGame.NBattle.NChat.SN_Notify)msg.Data;
            PVPChatData chatData = MakeChatData(0, String.Empty, data.strNotifyUTF8, 12);
            _CallbackControl.OnCallback(CallbackName.OnChatNotify, chatData);
        }

        /// <summary>
        /// Overwrites and returns the single shared instance, so a listener that keeps it will see
        /// the next chat's values.
        /// </summary>
        PVPChatData MakeChatData(uint id, string nickName, string msg, byte team)
        {
            _chatData.id = id;
            _chatData.msg = msg;
            _chatData.nickName = nickName;
            _chatData.team = team;
            return _chatData;
        }

        /// <summary>
        /// The reconnect flag is cleared and the reply is abandoned if OpenErrorPopup shows a
        /// popup. Otherwise the game server address is stored, the connect type is set to Join,
        /// listeners are notified, the login connection is closed, and the match subclass is chosen
        /// from the current mode.
        /// </summary>
        void On_SA_Login(Message msg)
        {
            Share.Packet.NLogin.NIdentity.SA_Login data = (Share.Packet.NLogin.NIdentity.SA_Login)msg.Data;
            _isReconnect = false;

            if (OpenErrorPopup(data.nError))
                return;

            _communicator._ServerType = Communicator.SERVER_TYPE.LOGIN;
            // An IPv4 literal is used as is. Any other host string, including an IPv6 literal,
            // goes through the synchronous Dns.GetHostEntry lookup. The address at the configured
            // list index is used, or the raw domain when the list is empty.
            if (Uri.CheckHostName(data.strGameServerDomain) == UriHostNameType.IPv4)
            {
                _communicator.SetGameServerInfo(data.strGameServerDomain, data.wGamePort, data.dwRandomKey, data.dwSerialKey);
            }
            else
            {
                IPHostEntry host = Dns.GetHostEntry(data.strGameServerDomain);
                if (0 < host.AddressList.Length)
                {
                    _communicator.SetGameServerInfo(host.AddressList[ConstValues.Game.PVPNetWork._IPAddressListIdx].ToString(), data.wGamePort, data.dwRandomKey, data.dwSerialKey);
                }
                else
                    _communicator.SetGameServerInfo(data.strGameServerDomain, data.wGamePort, data.dwRandomKey, data.dwSerialKey);
            }
            _communicator.SetConnectType("Join");
            // The error passed here can be nonzero when its code is outside the values
            // OpenErrorPopup handles.
            _CallbackControl.OnCallback(CallbackName.OnLogin, data.nError);
            DisConnect();
            SetMatchMode(UIBattleInfoPvp._PvPModeIndex);
        }

        void CancleConnectErrorInvoke()
        {
            CancelInvoke("ConnectError");
        }

        /// <summary>
        /// The server type, reconnect counter and connect timeout are updated before the error is
        /// read, so they change even when the join failed. Listeners receive the error code.
        /// </summary>
        void On_SA_Join(Message msg)
        {

            _communicator._ServerType = Communicator.SERVER_TYPE.GAME;
            _reconnectCount = 0;
            CancleConnectErrorInvoke();
            Share.Packet.NGame.NLocation.NIdentity.SA_Join data = (Share.Packet.NGame.NLocation.NIdentity.SA_Join)msg.Data;

            LogError(data.nError);
            _CallbackControl.OnCallback(CallbackName.OnJoin, data.nError);
        }

        /// <summary>
        /// Marks the game connection as live, cancels the connect timeout and picks the match
        /// subclass for the current mode.
        /// </summary>
        void On_SA_UserConnect(Message msg)
        {
            _communicator._ServerType = Communicator.SERVER_TYPE.GAME;
            CancleConnectErrorInvoke();
            SetMatchMode(UIBattleInfoPvp._PvPModeIndex);
        }

        /// <summary>
        /// The random key is stored and listeners are notified before _MyUID is set, so an OnMyInfo
        /// listener still sees the previous UID on the match.
        /// </summary>
        void On_SN_MyInfo(Message msg)
        {
            Share.Packet.NGame.NLocation.NData.SN_Info data = (Share.Packet.NGame.NLocation.NData.SN_Info)msg.Data;
            _communicator.SetRandomKey(data.dwDirectRandomKey);
            _CallbackControl.OnCallback(CallbackName.OnMyInfo, null);
            _match._MyUID = data.wUID;
        }

        /// <summary>
        /// Writes the static map and mode fields that SetMatchMode callers, GetSceneName, Setup and
        /// NetErrorMoveLobby read later.
        /// </summary>
        void On_SN_MapInfo(Message msg)
        {
            Share.Packet.NGame.NLocation.NData.SN_MapInfo data = (Share.Packet.NGame.NLocation.NData.SN_MapInfo)msg.Data;
            UIBattleInfoPvp._mapIndex = (int)data.dwMapIndex;
            UIBattleInfoPvp._PvPModeIndex = (eBattleModeType)data.wModeType;
            _CallbackControl.OnCallback(CallbackName.OnSnMapInfo, null);
        }

        void On_SA_Logout(Message msg)
        {
            OnLogout();
        }

        /// <summary>
        /// The match-waiting popup's cancel button is hidden if that popup exists, then the
        /// communicator moves to the server address given in the packet.
        /// </summary>
        void On_SN_Away(Message msg)
        {
            Share.Packet.NGame.NLocation.NIdentity.SN_Away data = (Share.Packet.NGame.NLocation.NIdentity.SN_Away)msg.Data;

            UIPopPvpMatchWaiting matchWaiting = GameObject.FindObjectOfType<UIPopPvpMatchWaiting>();
            if (matchWaiting != null)
            {
                matchWaiting.SetCancelButtonActive(false);
            }
            _communicator.ChangeGameServer(data.strServerIP, data.wPort, data.dwRandomKey, data.dwSerialKey);
        }

        private void On_SA_AwayJoin(Message msg)
        {
            Share.Packet.NGame.NLocation.NIdentity.SA_AwayJoin data = (Share.Packet.NGame.NLocation.NIdentity.SA_AwayJoin)msg.Data;
            _communicator._ServerType = Communicator.SERVER_TYPE.GAME;
            _CallbackControl.OnCallback(CallbackName.OnAwayJoin, data.nError);
        }

        /// <summary>
        /// The server type is cleared and the connection closed before state is wiped. OnLogOut
        /// fires before CallBackControl is cleared, so its listeners still receive the notice.
        /// </summary>
        void OnLogout()
        {
            _communicator._ServerType = Communicator.SERVER_TYPE.NONE;
            DisConnect();
            _communicator.ClearChannel();
            _Match.ClearAll();
            _CallbackControl.OnCallback(CallbackName.OnLogOut, null);
            _CallbackControl.Clear();
            _resultData = null;
        }

        /// <summary>
        /// The same seed goes into the match and into BLUtils' shared random generator.
        /// SN_GameStart supplies the server tick as the seed.
        /// </summary>
        void SetRandomSeed(int seed)
        {
            _Match._RandomSeed = seed;
            BLUtils._Random.Seed(seed);
        }
        void On_SN_ReconnectInfoEnd(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_ReconnectInfoEnd data = (Share.Packet.NGame.NBattle.NRoom.SN_ReconnectInfoEnd)msg.Data;
            _Match._MyUID = data.stData.wUID;
            Match._MyTeamColor = data.stData.eTeam;
        }

        /// <summary>
        /// The reconnect counter is reset. On any error CheckError handles the disconnect. On
        /// success, every non-player object and every prop is deactivated.
        /// </summary>
        void On_SA_DirectUserConnect(Message msg)
        {
            Share.Packet.NGame.NLocation.NIdentity.SA_DirectUserConnect data = (Share.Packet.NGame.NLocation.NIdentity.SA_DirectUserConnect)msg.Data;
            _reconnectCount = 0;
            if (CheckError(data.nError))
                return;

            _Match.InactiveObjectsExceptPlayers();
            _Match._MapControl.InactivePropAll();
        }

        /// <summary>
        /// One specific code keeps the server type at GAME, disconnects and returns true without a
        /// popup. Any other nonzero code sets the type to NONE and disconnects. It also shows the
        /// connection-failure popup, unless _NoCheckDisconnectError is set or the target scene is
        /// BattleResult. Zero returns false.
        /// </summary>
        bool CheckError(int error)
        {
            if( 3211539 == error)
            {
                _communicator._ServerType = Communicator.SERVER_TYPE.GAME;
                DisConnect();
                return true;
            }

            if (0 != error)
            {
                _communicator._ServerType = Communicator.SERVER_TYPE.NONE;
                DisConnect();
                // SetResultCallback sets this flag before disconnecting after a battle, so the
                // expected disconnect does not raise the failure popup.
                if( !_communicator._NoCheckDisconnectError )
                {
                    if (SingletonMono<SceneLoader>.Instance.GetTargetScene() != eBLSceneName.BattleResult)
                    {
                        BLUtils.CreatePVPConnectFailPopup();
                    }

                }              
                return true;
            }
                

            return false;
        }

        void On_SA_DeleteAccount(Message msg)
        {
        }

        void On_SN_DisConnect(Message msg)
        {
        }

        /// <summary>
        /// Listeners get only the notice. The reply's error code is not passed on.
        /// </summary>
        void On_SA_QuickMatching(Message msg)
        {
            Share.Packet.NGame.NBattle.NLobby.SA_QuickMatching data = (Share.Packet.NGame.NBattle.NLobby.SA_QuickMatching)msg.Data;
            LogError(data.nError);
            _CallbackControl.OnCallback(CallbackName.OnQuickMatching, null);
        }

        void ON_SA_TutorialMatching(Message msg)
        {
            Share.Packet.NGame.NBattle.NLobby.SA_TutorialMatch data = (Share.Packet.NGame.NBattle.NLobby.SA_TutorialMatch)msg.Data;
            LogError(data.nError);
            _CallbackControl.OnCallback(CallbackName.OnTutorialMatching, null);
        }

        void On_SA_RegistTeam(Message msg)
        {
            _CallbackControl.OnCallback(CallbackName.OnRegisterTeam, null);
        }


        void On_SA_JoinTeam(Message msg)
        {
            Share.Packet.NGame.NBattle.NLobby.SA_JoinTeam data = (Share.Packet.NGame.NBattle.NLobby.SA_JoinTeam)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnJoinTeam, data.nError);
        }

        /// <summary>
        /// Sent once per room user. Each packet adds a PlayerInfo to the match, and SN_UserListEnd
        /// marks the end of the list.
        /// </summary>
        void On_SN_UserList(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_UserList data = (Share.Packet.NGame.NBattle.NRoom.SN_UserList)msg.Data;
            PlayerInfo pi = AddPlayer(data.stData);
            _CallbackControl.OnCallback(CallbackName.OnUserList, pi);
        }

        void On_SN_UserListEnd(Message msg)
        {
            _CallbackControl.OnCallback(CallbackName.OnUserListEnd, null);
        }

        /// <summary>
        /// Builds a PlayerInfo for the callback only; it is not stored in the match. AI players,
        /// flagged by byte 1, get a nickname from the string table.
        /// </summary>
        void On_SN_TeamInfo(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_TeamInfo data = (Share.Packet.NGame.NBattle.NRoom.SN_TeamInfo)msg.Data;
            this._CallbackControl.OnCallback(CallbackName.OnUserInfoList, new PlayerInfo
            {
                uID = data.wUID,
                name = GetNickName(data.strNickNameUTF8, data.byAIPlayer, (int)data.nAINickIndex),
                isAiPlayer = (data.byAIPlayer == 1),
                team = data.eTeam,
                authIndex = data.nAuthIndex,
                arenaWinningStreak = data.nArenaWinningStreak,
                vipLevel = (int)data.nVIPLevel,
                delegateHeroIdx = (int)data.nDelegateHeroIdx,
                guildName = data.strGuildNameUTF8,
                tier = data.byTier,
                currentSeasonRP = data.nCurrentSeasonRP,
                beforeSeasonRP = data.nBeforeSeasonRP,
                dailyRP = data.nDailyRP,
                dailyMaxRP = data.nDailyMaxRP,
                weeklyRP = data.nWeeklyRP,
                weeklyMaxRP = data.nWeeklyMaxRP,
            });
        }

        /// <summary>
        /// The static team colour and the local UID are set before AddPlayer, so the new PlayerInfo
        /// is built with the local identity already known. The room's play time goes out with the
        /// callback.
        /// </summary>
        void On_SN_Info(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_Info data = (Share.Packet.NGame.NBattle.NRoom.SN_Info)msg.Data;
            Match._MyTeamColor = data.stData.eTeam;
            _Match.AddMyUID(data.stData.wUID);
            PlayerInfo pi = AddPlayer(data.stData);
            _CallbackControl.OnCallback(CallbackName.OnUserInfo, new UserInfo(pi, data.stRoomInfo.wPlayTime));
        }

        /// <summary>
        /// byReady 1 means ready, and any other value means not ready. A player who un-readies is
        /// dropped from the match's player info by name. When that player is the local one, the
        /// local ID is cleared as well.
        /// </summary>
        void On_SN_Ready(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_Ready data = (Share.Packet.NGame.NBattle.NRoom.SN_Ready)msg.Data;
            PlayerInfo pi = _match.FindPlayerInfo(data.wUID);
            bool ready = (data.byReady == 1);
            if(ready == false)
            {
                if ( _match.IsMine(data.wUID) )
                    _match.ClearMyID();
                if (null != pi)
                    _match.RemovePlayerInPlayerInfo(pi.name);
            }
            this._CallbackControl.OnCallback(CallbackName.OnUserReady, new PlayerInfo
            {
                uID = data.wUID,
                ready = ready
            });
        }

        void On_SA_Ready(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SA_Ready data = (Share.Packet.NGame.NBattle.NRoom.SA_Ready)msg.Data;
            _callbackControl.OnCallback(CallbackName.OnUserReadyFail, data.nError);
        }

        void On_SN_SelectHeroTime(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTime data = (Share.Packet.NGame.NBattle.NRoom.SN_SelectHeroTime)msg.Data;
            _callbackControl.OnCallback(CallbackName.OnSelectHeroTime, data.dwRemainSec);
        }

        void On_SN_SelectHeroTimeCancel(Message msg)
        {
            _callbackControl.OnCallback(CallbackName.OnSelectHeroTimeCancel, null);
        }

        /// <summary>
        /// The random seed is set before OnGameStart fires, so listeners already see the seeded
        /// generator.
        /// </summary>
        void On_SN_GameStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_GameStart data = (Share.Packet.NGame.NBattle.NRoom.SN_GameStart)msg.Data;
            SetRandomSeed((int)data.dwServerTick);
            _CallbackControl.OnCallback(CallbackName.OnGameStart, null);
        }

        /// <summary>
        /// Maps the static mode index to a battle scene. Unlisted modes return eBLSceneName.max.
        /// </summary>
        eBLSceneName GetSceneName()
        {
            eBLSceneName sceneName_ = eBLSceneName.max;
            switch (UIBattleInfoPvp._PvPModeIndex)
            {
                case eBattleModeType.Warrior_Hall_League_AttDef:
                case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
                    sceneName_ = eBLSceneName.MobaScene;
                    break;
                case eBattleModeType.Warrior_Hall_League_Domin:
                case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                    sceneName_ = eBLSceneName.DominationScene;
                    break;
                case eBattleModeType.Arena_DeathMatch:
                    sceneName_ = eBLSceneName.DeathMatchScene;
                    break;
                case eBattleModeType.Arena_TagMatch:
                    sceneName_ = eBLSceneName.TagMatchScene;
                    break;
            }
            return sceneName_;
        }

        /// <summary>
        /// Only AI players, flagged by byte 1, are renamed, using the string table entry at
        /// AINickIndex. Human players keep the nickname they sent.
        /// </summary>
        public string GetNickName(string nickName, byte byAIPlayer, int AINickIndex)
        {
            bool isAIPlayer = (byAIPlayer == 1);
            string modifyNickName = nickName;

            if (isAIPlayer)
                modifyNickName = DataString._BaseString.GetString(eStringTableName.String_AiPlayer_Name, AINickIndex);


            return modifyNickName;
        }

        /// <summary>
        /// The progress callback is registered before the load starts, so loading progress is sent
        /// to the server as integer percents. OnDestroy replaces it with a no-op.
        /// </summary>
        public void LoadScene()
        {
            SceneLoader.SetLoadingCallback(CN_LoadingPercent);
            SceneLoader.LoadScene(GetSceneName());
        }

        void On_SN_LoadComplete(Message msg)
        {
            _CallbackControl.OnCallback(CallbackName.OnLoadingComplete, null);
        }

        void On_SA_MatchingStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SA_MatchingStart data = (Share.Packet.NGame.NBattle.NRoom.SA_MatchingStart)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchingStartForRoomMaster, data.nError);
        }

        void On_SN_MatchingStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MatchingStart data = (Share.Packet.NGame.NBattle.NRoom.SN_MatchingStart)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchingStart, data.dwMatchingRemainSec);
        }

        /// <summary>
        /// Wraps the flag saying whether the match is on this player's server, together with the
        /// error, for OnMatchingStartFail.
        /// </summary>
        void ON_SN_Matching(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_Matching data = (Share.Packet.NGame.NBattle.NRoom.SN_Matching)msg.Data;

            MatchingError bMyServer = new MatchingError()
            {
                bMyServer = data.bMyServer,
                nError = data.nError
            };
            _CallbackControl.OnCallback(CallbackName.OnMatchingStartFail, bMyServer);
        }

        void On_SN_MapInfoSetting(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MapInfoSetting data = (Share.Packet.NGame.NBattle.NRoom.SN_MapInfoSetting)msg.Data;
            MapSettingInfo info = new MapSettingInfo()
            {
                matchType = data.wMatchingType,
                mapIndex = data.dwMapIndex
            };
            _CallbackControl.OnCallback(CallbackName.OnMapSettingInfo, info);
        }

        void On_SN_ChangeMaster(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_ChangeMaster data = (Share.Packet.NGame.NBattle.NRoom.SN_ChangeMaster)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnChangeMaster, new MasterInfo() { masterID = data.wUID });
        }

        void On_SN_MasterInfo(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MasterInfo data = (Share.Packet.NGame.NBattle.NRoom.SN_MasterInfo)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMasterInfo, new MasterInfo() { masterID = data.wUID });
        }

        void On_SN_TimeSync(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_TimeSync data = (Share.Packet.NGame.NBattle.NRoom.SN_TimeSync)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnTimeSync, new TimeSync() { dwRemainTick = data.dwRemainTick, dwServerTick = data.dwServerTick });
        }

        void On_SA_MatchingCancel(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SA_MatchingCancel data = (Share.Packet.NGame.NBattle.NRoom.SA_MatchingCancel)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchCancel, data.nError);
        }

        /// <summary>
        /// A server-initiated cancel reports error 0 under the same callback name as the reply to
        /// this client's own cancel request.
        /// </summary>
        void On_SN_MatchingCancel(Message msg)
        {
            _CallbackControl.OnCallback(CallbackName.OnMatchCancel, 0);
        }

        void On_SN_MatchingReadyStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MatchingReadyStart data = (Share.Packet.NGame.NBattle.NRoom.SN_MatchingReadyStart)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchingReadyStart, data.dwReadyRemainSec);
        }

        void On_SN_MatchingReady(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MatchingReady data = (Share.Packet.NGame.NBattle.NRoom.SN_MatchingReady)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchingReady, data.wUID);
        }

        void On_SN_MatchingReStart(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_MatchingReStart data = (Share.Packet.NGame.NBattle.NRoom.SN_MatchingReStart)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnMatchingReStart, data.dwMatchingRemainSec);
        }

        void On_SN_ExperienceHeroList(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_ExperienceHeroList data = (Share.Packet.NGame.NBattle.NRoom.SN_ExperienceHeroList)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnExperienceHeroList,
                new ExperienceHeroList()
                {
                    byCount = data.byCount,
                    arrIndex = data.arrIndex,
                    arrOrder = data.arrOrder,
                    arrStar = data.arrStar,
                    arrHeroNo = data.arrHeroNo,
                    arrHeroStamp = data.arrHeroStamp,
                    byFreeHeroUsingCount = data.byFreeHeroUsingCount,
                    byFreeHeroUsingMaxCount = data.byFreeHeroUsingMaxCount
                });
        }

        void On_SN_HeroSelecting(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_HeroSelecting data = (Share.Packet.NGame.NBattle.NRoom.SN_HeroSelecting)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnHeroSelecting,
                new SN_HeroSelecting()
                {
                    HeroSeq = data.nHeroSeq,
                    wUID = data.wUID,
                    wStarGradeIndex = data.wStarGradeIndex
                });
        }

        void On_SN_MoveLoby(Message msg)
        {
            _CallbackControl.OnCallback(CallbackName.OnMoveMatchLobby, null);
        }

        void On_SN_LoadingPercent(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_LoadingPercent data = (Share.Packet.NGame.NBattle.NRoom.SN_LoadingPercent)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnLoadingPercent, new LoadingPercent() { uID = data.wUID, value = data.nValue });
        }

        void On_SA_Leave(Message msg)
        {
        }

        void On_SN_LeaveUser(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_LeaveUser data = (Share.Packet.NGame.NBattle.NRoom.SN_LeaveUser)msg.Data;
            _CallbackControl.OnCallback(CallbackName.LeaveUserInfo, new LeaveUserInfo() { uID = data.wUID, nickName = data.strNickNameUTF8 });
        }

        void On_SA_ChageCrest(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SA_ChageCrest data = (Share.Packet.NGame.NBattle.NRoom.SA_ChageCrest)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnChangeCrestPage, data.nError);
        }

        /// <summary>
        /// Unknown or non-tower props are ignored. The tower's team is changed before listeners are
        /// told.
        /// </summary>
        void On_SN_TowerOccupy(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_TowerOccupy data = (Share.Packet.NGame.NBattle.NMap.SN_TowerOccupy)msg.Data;
            Tower t = FindTower(data.dwOjectIndex);
            if (null == t)
                return;
            t.SetTeam(data.eTeam);
            _CallbackControl.OnCallback(CallbackName.OnTowerOccupy, new OccupyData() { id = data.dwOjectIndex, team = data.eTeam });
        }

        /// <summary>
        /// Progress is passed through as value and max for listeners to display.
        /// </summary>
        void On_SN_TowerOccupying(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_TowerOccupying data = (Share.Packet.NGame.NBattle.NMap.SN_TowerOccupying)msg.Data;
            _CallbackControl.OnCallback(CallbackName.OnTowerOccupying, new OccupyingData() { id = data.dwOjectIndex, team = data.eTeam, value = data.dwValue, max = data.dwMaxValue });
        }

        /// <summary>
        /// The line effect is keyed by the occupying player's UID, so SN_TowerOccupyStop can remove
        /// it with the same UID.
        /// </summary>
        void On_SN_TowerOccupyTry(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyTry data = (Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyTry)msg.Data;
            NetworkPlayer np = _Match.Find(data.wUID) as NetworkPlayer;
            Tower t = FindTower(data.dwOjectIndex);
            if (null == t)
                return;
            t.SetLineEffect(np._UID, np._Unit);
        }

        void On_SN_TowerOccupyStop(Message msg)
        {
            Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyStop data = (Share.Packet.NGame.NBattle.NMap.SN_TowerOccupyStop)msg.Data;
            Tower t = FindTower(data.dwOjectIndex);
            if (null == t)
                return;
            t.RemoveLineEffect(data.wUID);
        }

        /// <summary>
        /// Returns null when the prop is missing or is not a Tower.
        /// </summary>
        Tower FindTower(uint uID)
        {
            return _Match._MapControl.FindProp(uID) as Tower;
        }

        /// <summary>
        /// Requests from here on build a packet, fill it from the arguments and post it. The
        /// replies come back through the handlers registered in InitPacket.
        /// </summary>
        public void CN_MapInfoSetting(ushort matchType, uint mapIndex)
        {
            Share.Packet.NGame.NBattle.NRoom.CN_MapInfoSetting param = new Share.Packet.NGame.NBattle.NRoom.CN_MapInfoSetting()
            {
                wMatchingType = matchType,
                dwMapIndex = mapIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CN_RoomInfo()
        {
            Share.Packet.NGame.NBattle.NRoom.CN_RoomInfo param = new Share.Packet.NGame.NBattle.NRoom.CN_RoomInfo();
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_MatchingStart()
        {
            Share.Packet.NGame.NBattle.NRoom.CQ_MatchingStart param = new Share.Packet.NGame.NBattle.NRoom.CQ_MatchingStart();
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_RegisterTeam(Model.Pvp_MapInfo info)
        {
            Share.Packet.NGame.NBattle.NLobby.CQ_RegistTeam param = new Share.Packet.NGame.NBattle.NLobby.CQ_RegistTeam()
            {
                wMatchingType = (ushort)info.Pvp_Mod_Idx,
                dwMapIndex = (uint)info.Map_Index,
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// The long is cast to ulong unchecked, so -1 would be sent as 18446744073709551615.
        /// </summary>
        public void CQ_JoinTeam(long authIndex)
        {
            Share.Packet.NGame.NBattle.NLobby.CQ_JoinTeam param = new Share.Packet.NGame.NBattle.NLobby.CQ_JoinTeam()
            {
                nAuthIndex = (ulong)authIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_QuickMatching(ushort matchType, uint warPoint, uint mapIndex)
        {
            Share.Packet.NGame.NBattle.NLobby.CQ_QuickMatching param = new Share.Packet.NGame.NBattle.NLobby.CQ_QuickMatching()
            {
                wMatchingType = matchType,
                dwFightingPower = warPoint,
                dwMapIndex = mapIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_TutorialMatch(ushort matchType, uint mapIndex)
        {
            Share.Packet.NGame.NBattle.NLobby.CQ_TutorialMatch param = new Share.Packet.NGame.NBattle.NLobby.CQ_TutorialMatch()
            {
                wMatchingType = matchType,
                dwMapIndex = mapIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// Three hero slots are sent with a war-point value for each. A byReady of 1 readies, and
        /// SN_Ready treats any other value as not ready.
        /// </summary>
        public void CQ_Ready(byte ready, ulong heroNo_1, ulong heroNo_2, ulong heroNo_3, uint heroNo_1_warPoint, uint heroNo_2_warPoint, uint heroNo_3_warPoint)
        {
            Share.Packet.NGame.NBattle.NRoom.CQ_Ready param = new Share.Packet.NGame.NBattle.NRoom.CQ_Ready()
            {
                byReady = ready,
                nHeroNo_1 = heroNo_1,
                nHeroNo_2 = heroNo_2,
                nHeroNo_3 = heroNo_3,
                nWarPoint_1 = heroNo_1_warPoint,
                nWarPoint_2 = heroNo_2_warPoint,
                nWarPoint_3 = heroNo_3_warPoint
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// Tells the server loading has finished, together with the reconnect flag.
        /// </summary>
        public void CQ_LoadingComplete()
        {
            Share.Packet.NGame.NBattle.NRoom.CQ_LoadingComplete param = new Share.Packet.NGame.NBattle.NRoom.CQ_LoadingComplete()
            {
                byReConnect = (byte)(_isReconnect ? 1 : 0)
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_Revival(byte spawnIndex)
        {
            Share.Packet.NGame.NBattle.NAction.CQ_Revival param = new Share.Packet.NGame.NBattle.NAction.CQ_Revival()
            {
                bySpawnindex = spawnIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// Requests a swap at the local player's current spawn index.
        /// </summary>
        public void CQ_ChangePlayer()
        {
            Share.Packet.NGame.NBattle.NAction.CQ_ChangePlayer param = new Share.Packet.NGame.NBattle.NAction.CQ_ChangePlayer()
            {
                bySpawnindex = (byte)_MySpawnIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_TagPlayer(ushort uID)
        {
            Share.Packet.NGame.NBattle.NAction.CQ_TagPlayer param = new Share.Packet.NGame.NBattle.NAction.CQ_TagPlayer()
            {
                wUID = uID
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CN_End()
        {
            Share.Packet.NGame.NBattle.NWar.CN_End param = new Share.Packet.NGame.NBattle.NWar.CN_End();
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// The int is cast to byte unchecked, so 300 would be sent as 44.
        /// </summary>
        public void CN_Emotion(int emotion)
        {
            Share.Packet.NGame.NBattle.NWar.CN_Emotion param = new Share.Packet.NGame.NBattle.NWar.CN_Emotion()
            {
                byIndex = (byte)emotion
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CN_Command(int x, int y)
        {
            Share.Packet.NGame.NBattle.NWar.CN_Command param = new Share.Packet.NGame.NBattle.NWar.CN_Command()
            {
                nX = x,
                nY = y
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_SkillUp(byte slot)
        {
            Share.Packet.NGame.NBattle.NSkill.CQ_LevelUp param = new Share.Packet.NGame.NBattle.NSkill.CQ_LevelUp()
            {
                bySlot = slot
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_DebugCommand(string command)
        {
            Share.Packet.NGame.NBattle.NDebug.CQ_Command param = new Share.Packet.NGame.NBattle.NDebug.CQ_Command()
            {
                strData = command
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// The last percent sent. Starting at 0 means an initial progress of 0 is never sent.
        /// </summary>
        int _preLoadingPerCent = 0;

        /// <summary>
        /// Progress is truncated to a whole percent and sent only when that percent changes. For
        /// example, 0.531 and 0.538 both give 53 and produce one packet, while 0.541 produces a
        /// second.
        /// </summary>
        void CN_LoadingPercent(float value)
        {
            var v = (int)(value * 100);

            if (v == _preLoadingPerCent)
                return;
            _preLoadingPerCent = v;

            Share.Packet.NGame.NBattle.NRoom.CN_LoadingPercent param = new Share.Packet.NGame.NBattle.NRoom.CN_LoadingPercent()
            {
                nValue = v
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CN_StartAnimationFinsh()
        {
            Share.Packet.NGame.NBattle.NRoom.CN_StartAniEnd param = new Share.Packet.NGame.NBattle.NRoom.CN_StartAniEnd();
            param.Build();
            _communicator.Post(param);
        }

        public void CN_Frame(ushort frame)
        {
            Share.Packet.NGame.NBattle.NAction.CN_Frame param = new Share.Packet.NGame.NBattle.NAction.CN_Frame()
            {
                wFrame = frame
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CN_TowerInfoRequest()
        {
            Share.Packet.NGame.NBattle.NMap.CN_TowerInfoRequest param = new Share.Packet.NGame.NBattle.NMap.CN_TowerInfoRequest();
            param.Build();
            _communicator.Post(param);
        }

        public void CN_BattleInfoRequest()
        {
            Share.Packet.NGame.NBattle.NWar.CN_BattleInfoRequest param = new Share.Packet.NGame.NBattle.NWar.CN_BattleInfoRequest();
            param.Build();
            _communicator.Post(param);
        }

        public void CN_Chat(byte teamType, string text)
        {
            Share.Packet.NGame.NBattle.NChat.CN_Chat param = new Share.Packet.NGame.NBattle.NChat.CN_Chat()
            {
                byType = teamType,
                strChat = text
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_ChageCrest(byte bySlotIndex)
        {
            Share.Packet.NGame.NBattle.NRoom.CQ_ChageCrest param = new Share.Packet.NGame.NBattle.NRoom.CQ_ChageCrest()
            {
                bySlotIndex = bySlotIndex
            };
            param.Build();
            _communicator.Post(param);
        }

        public void CQ_MatchingCancel()
        {
            Share.Packet.NGame.NBattle.NRoom.CQ_MatchingCancel param = new Share.Packet.NGame.NBattle.NRoom.CQ_MatchingCancel();
            param.Build();
            _communicator.Post(param);
        }

        public void CN_MatchingReady()
        {
            Share.Packet.NGame.NBattle.NRoom.CN_MatchingReady param = new Share.Packet.NGame.NBattle.NRoom.CN_MatchingReady();
            param.Build();
            _communicator.Post(param);
        }

        public void CN_HeroSelecting(long heroSeq, ushort wStarGradeIndex)
        {
            Share.Packet.NGame.NBattle.NRoom.CN_HeroSelecting param = new Share.Packet.NGame.NBattle.NRoom.CN_HeroSelecting()
            {
                nHeroSeq = (ulong)heroSeq,
                wStarGradeIndex = wStarGradeIndex,
            };
            param.Build();
            _communicator.Post(param);
        }

        /// <summary>
        /// Clears the score rows, stops the local player's position sending and stops every
        /// coroutine on this behaviour. That includes the revival countdown and the delayed revival
        /// and AI starts.
        /// </summary>
        void InitResult()
        {
            _resultData.scoreData.Clear();
            NetworkPlayer myPlayer = GetMyPlayer();
            if (null != myPlayer)
                myPlayer.StopSendPosition();
            StopAllCoroutines();
        }

        /// <summary>
        /// The packet arrays are parallel and indexed by user slot up to byUserCount. Users the
        /// match does not know are skipped. AddScoreData must run first in each iteration because
        /// the other Add and Set helpers find the row by user id.
        /// </summary>
        void ON_Result_DeathMatch(Message msg)
        {
            InitResult();
            Share.Packet.NGame.NBattle.NWar.SN_ResultDeathMatch data = (Share.Packet.NGame.NBattle.NWar.SN_ResultDeathMatch)msg.Data;
            for (int i = 0; i < data.byUserCount; ++i)
            {
                if (null == GetPlayerInfo(data.arrUserIndex[i]))
                    continue;
                AddScoreData(GetPlayerInfo(data.arrUserIndex[i]), data.arrUserIndex[i], data.arrKill[i], data.arrDeath[i],
                    data.arrBeforeBP[i], data.arrAfterBP[i], (int)data.arrPoint[i], data.arrLeaveUser[i]);
                AddDeathMatchKillInfos(data.arrUserIndex[i], data.arrContinuousKill[i], data.arrContinuousKillBlock[i], data.arrRevenge[i]);
                AddMvpData(GetPlayerInfo(data.arrUserIndex[i]), data.wMVPUser, (int)data.arrMatchPoint[i]);
                AddLevel(GetPlayerInfo(data.arrUserIndex[i]), data.arrLevel[i]);
                AddServerIndexWithAuthIndex(GetPlayerInfo(data.arrUserIndex[i]), data.arrServerIdx[i]);
                SetStaticsData(data.arrUserIndex[i], data.arrHit[i], data.arrDemage[i], data.arrHeal[i], data.arrWarPoint[i]);
            }
            SetBaseData();
        }

        /// <summary>
        /// Six slots are always read. The two-argument GetPlayerInfo looks up by user index alone,
        /// so the hero sequence does not change which player is found. Tag results record no MVP,
        /// level or kill-streak data, only the winning team.
        /// </summary>
        void ON_Result_TagMatch(Message msg)
        {
            InitResult();
            Share.Packet.NGame.NBattle.NWar.SN_ResultTagMatch data = (Share.Packet.NGame.NBattle.NWar.SN_ResultTagMatch)msg.Data;
            for (int i = 0; i < 6; ++i)
            {
                if (null == GetPlayerInfo(data.arrUserIndex[i], data.arrHeroSeq[i]))
                    continue;
                AddScoreData(GetPlayerInfo(data.arrUserIndex[i], data.arrHeroSeq[i]), data.arrUserIndex[i], data.arrKill[i], data.arrDeath[i],
                    data.arrBeforeAP[i], data.arrAfterAP[i], (int)data.arrPoint[i], data.arrLeaveUser[i]);
                AddServerIndexWithAuthIndex(GetPlayerInfo(data.arrUserIndex[i]), data.arrServerIdx[i]);
                SetStaticsData(data.arrUserIndex[i], data.arrHit[i], data.arrDemage[i], data.arrHeal[i], data.arrWarPoint[i]);
            }
            SetWinTeam(data.eWinTeam);
            SetBaseData();
        }

        /// <summary>
        /// Team results add tier changes on top of the death-match fields and record the winning
        /// team before SetBaseData.
        /// </summary>
        void ON_Result_TeamMatch(Message msg)
        {
            InitResult();
            Share.Packet.NGame.NBattle.NWar.SN_ResultTeamMatch data = (Share.Packet.NGame.NBattle.NWar.SN_ResultTeamMatch)msg.Data;
            for (int i = 0; i < data.byUserCount; ++i)
            {
                PlayerInfo pi = GetPlayerInfo(data.arrUserIndex[i]);
                if (null == GetPlayerInfo(data.arrUserIndex[i]))
                    continue;

                AddScoreData(pi, data.arrUserIndex[i], data.arrKill[i], data.arrDeath[i],
                    data.arrBeforeRP[i], data.arrAfterRP[i], data.arrPoint[i], data.arrLeaveUser[i]);
                AddMvpData(pi, data.wMVPUser, (int)data.arrMatchPoint[i]);
                AddLevel(pi, data.arrLevel[i]);
                AddServerIndexWithAuthIndex(pi, data.arrServerIdx[i]);
                AddTierData(pi, data.arrBeforeTier[i], data.arrAfterTier[i]);
                SetStaticsData(data.arrUserIndex[i], data.arrHit[i], data.arrDemage[i], data.arrHeal[i], data.arrWarPoint[i]);
            }
            SetWinTeam(data.eWinTeam);
            SetBaseData();
        }

        /// <summary>
        /// Each packet replaces the list with a fresh copy of its stamp array.
        /// </summary>
        void On_HeroStampInfo(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_HeroStampInfo data = (Share.Packet.NGame.NBattle.NRoom.SN_HeroStampInfo)msg.Data;
            _resultData._heroStampList = new List<int>();
            for( int i = 0; i < data.arrHeroStamp.Length; ++i )
            {
                _resultData._heroStampList.Add(data.arrHeroStamp[i]);
            }
        }
        /// <summary>
        /// SetResultCallback runs last because it fires OnResult and deactivates this object, so
        /// UID and mode must already be written.
        /// </summary>
        void SetBaseData()
        {
            SetMyUID(_match._MyUID);
            SetPvpMod(_match._PVPMode);
            SetResultCallback();
        }

        /// <summary>
        /// The row is found by the player's UID. The MVP flag is true only when that UID equals the
        /// packet's MVP user.
        /// </summary>
        void AddMvpData(PlayerInfo info, ushort mvpUID, int matchPoint)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == info.uID; });
            if (null != score)
            {
                score.SetMatchPoint(matchPoint);
                score._IsMVP = info.uID == mvpUID;
            }
        }

        /// <summary>
        /// Records the before and after tier on the player's row, if one exists.
        /// </summary>
        void AddTierData(PlayerInfo info, int before, int after)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == info.uID; });
            if (null != score)
                score.SetTierInfo(before, after);
        }

        void AddLevel(PlayerInfo info, ushort level)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == info.uID; });
            if (null != score)
                score._level = level;
        }

        /// <summary>
        /// Stores the server index and the player's auth index on the matching row, if one exists.
        /// </summary>
        void AddServerIndexWithAuthIndex(PlayerInfo info, uint serverIndex)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == info.uID; });
            if (null != score)
            {
                score._serverIndex = (int)serverIndex;
                score._authIndex = (long)info.authIndex;
            }
        }

        PlayerInfo GetPlayerInfo(ushort userIndex)
        {
            return _match.FindPlayerInfo(userIndex);
        }

        PlayerInfo GetPlayerInfo(ushort userIndex, ushort heroSeq)
        {
            return _match.FindPlayerInfo(userIndex);
        }

        void SetWinTeam(E_Team.Enum eWinTeam)
        {
            _resultData.eWinTeam = eWinTeam;
        }

        void SetPvpMod(eBattleModeType mod)
        {
            _resultData.pvpMode = mod;
        }

        void SetMyUID(uint myUID)
        {
            _resultData.myUID = myUID;
        }

        /// <summary>
        /// Open popups are cleared and the disconnect-error check is turned off. Listeners then
        /// receive the result, and this GameObject is deactivated, which stops Update, before the
        /// connection is closed.
        /// </summary>
        void SetResultCallback()
        {
			UIManager._Instance.ReleasePops ();
			UIPopUpStack.AllClearPopUps ();
			_communicator._NoCheckDisconnectError = true;
			_CallbackControl.OnCallback (CallbackName.OnResult, _resultData);
			gameObject.SetActive (false);
			DisConnect();
        }

        /// <summary>
        /// storePoint and afterPoint go to the constructor, and SetPoints then records both before
        /// and after values. A leave flag of 1 marks the player as having left.
        /// </summary>
        void AddScoreData(PlayerInfo info, ushort userIndex, ushort kill, ushort death, uint beforePoint, uint afterPoint, int storePoint, byte isLeaveUser)
        {
            ScoreData data = new ScoreData(info, userIndex, kill, death, storePoint, afterPoint);
            data.SetPoints(beforePoint, afterPoint);
            data._IsLeaveUser = isLeaveUser == 1;
            _resultData.scoreData.Add(data);
        }

        /// <summary>
        /// Stores hit, damage, heal and war-point totals on the row with this user id, if one
        /// exists.
        /// </summary>
        void SetStaticsData(uint userIndex, uint hit, uint demage, uint heal, uint warPoint)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == userIndex; });
            if (null != score)
                score.SetStaticsData(hit, demage, heal, warPoint);
        }

        /// <summary>
        /// Stores kill-streak, streak-block and revenge counts on the row with this user id, if one
        /// exists.
        /// </summary>
        void AddDeathMatchKillInfos(uint userIndex, uint continuousKill, uint continuousKillBlock, uint revenge)
        {
            ScoreData score = _resultData.scoreData.Find((obj) => { return obj.id == userIndex; });
            if (null != score)
                score.AddDeathMatchKillInfos(continuousKill, continuousKillBlock, revenge);
        }

        /// <summary>
        /// Used only in tag matches. The UID's slot is set first, then the next player is brought
        /// in at the spawn point in place of the dead one and given a ghost buff before listeners
        /// hear of it.
        /// </summary>
        void On_SN_ChangePlayer(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_ChangePlayer data = (Share.Packet.NGame.NBattle.NAction.SN_ChangePlayer)msg.Data;

            TagMatch tagMode = _match as TagMatch;
            // UID - Slot 초기화(변수)
            tagMode.SetPlayerIndex(data.wUID, data.bySlot);
            NetworkPlayer hitNetUnit = ChangePlayer(tagMode, data.wUID, data.wDeadUID, data.bySpawnindex);
			hitNetUnit._Unit.AddGhostBuff ();
            _CallbackControl.OnCallback(CallbackName.OnChangePlayer, hitNetUnit);
        }

        /// <summary>
        /// Plays the frame adjuster on the last dead player's unit, and EndSlowMotion stops it 2.5
        /// seconds later.
        /// </summary>
        void On_SN_LastPlayerDead(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_LastPlayerDead data = (Share.Packet.NGame.NBattle.NAction.SN_LastPlayerDead)msg.Data;
            NetworkObject player = _match.Find(data.wUID);
            SingletonScene<FrameAdjuster>.Instance.Play(player._Unit.gameObject);
            Invoke("EndSlowMotion", 2.5f);
        }

        void EndSlowMotion()
        {
            SingletonScene<FrameAdjuster>.Instance.End();
        }

        /// <summary>
        /// The reply to the local tag request. The local UID and spawn index stand in for the
        /// current player, the index is updated after the swap, and both OnTagPlayer and
        /// OnChangePlayer fire.
        /// </summary>
        void On_SA_TagPlayer(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SA_TagPlayer data = (Share.Packet.NGame.NBattle.NAction.SA_TagPlayer)msg.Data;
            TagMatch tagMode = _match as TagMatch;
            NetworkPlayer hitNetUnit = ChangePlayer(tagMode, data.wUID, _Match._MyUID, (byte)_MySpawnIndex);
            tagMode.SetPlayerIndex(data.wUID);
            _CallbackControl.OnCallback(CallbackName.OnTagPlayer, hitNetUnit);
            _CallbackControl.OnCallback(CallbackName.OnChangePlayer, hitNetUnit);
        }

        /// <summary>
        /// Another player's tag swap. The packet supplies the before and current UIDs and the spawn
        /// index, and only OnTagPlayer fires.
        /// </summary>
        void On_SN_TagPlayer(Message msg)
        {
            Share.Packet.NGame.NBattle.NAction.SN_TagPlayer data = (Share.Packet.NGame.NBattle.NAction.SN_TagPlayer)msg.Data;
            TagMatch tagMode = _match as TagMatch;
            NetworkPlayer hitNetUnit = ChangePlayer(tagMode, data.wCurrentUID, data.wBeforeUID, data.bySpawnindex);
            _CallbackControl.OnCallback(CallbackName.OnTagPlayer, hitNetUnit);
        }

        /// <summary>
        /// The tag match supplies the incoming player. It is moved to the spawn point, any spawn
        /// effect it returns is moved to the same point, and the swap sound is played.
        /// </summary>
        NetworkPlayer ChangePlayer(TagMatch tagMode, ushort nextUID, ushort currentUID, byte spawnIndex)
        {
            NetworkPlayer netUnit = tagMode.GetNextPlayer(nextUID, currentUID); ;
            Vector3 spawnPoint = SpawnPointControl.GetSpawnPoint(spawnIndex);
            netUnit._Position = spawnPoint;
            EffectBase effect = netUnit._Unit.PlaySpawnEffect();
            if (null != effect)
                effect.transform.position = spawnPoint;
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.PVP_ChangePlayer, 1f);
            return netUnit;
        }

        /// <summary>
        /// Outside a tag match the order packet is ignored. Otherwise the first enemy UID and the
        /// local UID are stored on the tag match.
        /// </summary>
        void On_SN_Order(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_Order data = (Share.Packet.NGame.NBattle.NRoom.SN_Order)msg.Data;
            TagMatch tagMode = _match as TagMatch;
            if (null == tagMode) return;
            tagMode._EnemyFirstUID = data.wEnemyUID;
            tagMode._MyUID = data.wMyUID;
        }

        void On_SN_OrderList(Message msg)
        {
            Share.Packet.NGame.NBattle.NRoom.SN_OrderList data = (Share.Packet.NGame.NBattle.NRoom.SN_OrderList)msg.Data;
            OrderList orderList = new OrderList();
            ForeachUIDs(data.arrMyUID, (ushort uID) => { orderList.myUIDs.Add(uID); });
            ForeachUIDs(data.arrEnemyUID, (ushort uID) => { orderList.enemyUIDs.Add(uID); });
        }

        /// <summary>
        /// Zero entries are skipped, so an array of 5, 0 and 7 calls the function for 5 and 7 only.
        /// </summary>
        void ForeachUIDs(ushort[] uIDs, Action<ushort> func)
        {
            for (int i = 0; i < uIDs.Length; ++i)
            {
                if (0 == uIDs[i]) continue;
                func(uIDs[i]);
            }
        }
    }
}
