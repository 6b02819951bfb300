/*
 * Base network component for a synced unit: it holds the UID and the unit and turns position and
 * state changes into packets. Packets go through a communicator shared by every instance. Sends go
 * through CN_Position or CN_State, and each send records the sent position, direction and state in
 * AfterSendProc so CanSendPosition can drop repeats later. SendState posts some states at once and
 * leaves the rest in _curState for a subclass's periodic sender. Incoming updates arrive through
 * the virtual On* methods, which subclasses override.
 */
namespace PVP
{
    using Share.Packet.NGame.NBattle.NAction;
    using Share.Standard.NGame.NLogic.NBattleInfo;
    using UnityEngine;

    public class NetworkObject : CoUpdater
    {
        [UnityEngine.SerializeField]
        private uint _uID;
        protected sbyte _curDir;
        protected eUnitStateType _curState;
        /// <summary>
        /// Static and dereferenced on every send, so SetCommunicator must run before any instance
        /// posts a packet.
        /// </summary>
        private static ICommunicator _communicator;

        protected sbyte _backupDir;
        protected eUnitStateType _backupStateType;

        public uint _UID {
            get { return _uID; }
            set { _uID = value; }
        }

        public Unit _Unit{ get; set; }

        public eTeamType _ApplyTeamType{ get; set; }

        protected static ICommunicator _Communicator {
            get{ return _communicator; }
        }

        public static void SetCommunicator (ICommunicator co)
        {
            _communicator = co;
        }

        protected virtual void ReStartSendPosition ()
        {
        }

        //보낸다에서 이것과 가까워지면 보내는 것을 멈춘다.
        protected Vector3 _backupPosition = Vector3.zero;

        /// <summary>
        /// Records what was just sent. A Vector3.zero in _backupPosition means no reference yet,
        /// which CanSendPosition treats as no position change, so a unit really standing at the
        /// origin looks unrecorded.
        /// </summary>
        protected void BackupSendPositionValues ()
        {
            _backupPosition = _Position;
            _backupDir = _curDir;
        }

        /// <summary>
        /// Resetting both values means the first CanSendPosition check after a send loop starts has
        /// no earlier direction or position to compare with.
        /// </summary>
        protected void ClearBackupSendPositionValues ()
        {
            _backupPosition = Vector3.zero;
            _backupDir = (sbyte)eUnitDir.none;
        }

        /// <summary>
        /// AfterSendProc runs after the post, so a state sent this way also becomes the last sent
        /// state for later position filtering.
        /// </summary>
        protected void CN_State (byte stateType, sbyte dir)
        {
            var data = new CN_State ();
            data.wUID = (ushort)_UID;
            data.byState = stateType;
            data.byDirection = dir;
            data.Build ();
            _Communicator.Post (data);

            AfterSendProc ((eUnitStateType)stateType);
        }

        void CN_Attack (ushort uID, ushort targetID, uint skillIndex, AttackInfo attackInfo)
        {
            var data = new CN_Attack ();
            data.wUID = uID;
            data.wTargetUID = targetID;
            //공격이랑 같이 쏘니까 따로 스킬 포지션을 보내줄 필요가 없음.
            data.stInfo = attackInfo;
            data.dwStartTick = _Communicator.CurrentTick ();
            data.Build ();
            _Communicator.Post (data);
        }

        /// <summary>
        /// When true, while both the current and the last sent state are move states,
        /// CanSendPosition allows a send only if the position has not changed since the last send;
        /// it starts false.
        /// </summary>
        private bool _checkMove;

        public void CN_Position (Vector3 pos, sbyte dir)
        {
            CN_Position (pos, dir, eUnitStateType.none);
        }

        /// <summary>
        /// Unless force is set, the packet is dropped when CanSendPosition finds nothing new.
        /// Coordinates go through Client2ServerPos, and AfterSendProc then updates the values the
        /// next check compares against.
        /// </summary>
        public void CN_Position (Vector3 pos, sbyte dir, eUnitStateType stateType = eUnitStateType.none, bool force = false)
        {
            stateType = CheckUnitStateType (stateType, dir);
            if (!force && !CanSendPosition (pos, stateType, dir)) {
                return;
            }
            var data = new CN_Position ();
            data.wUID = (ushort)_UID;
            data.stPosion.dwX = Client2ServerPos (pos.x);
            data.stPosion.dwY = Client2ServerPos (pos.y);
            data.stPosion.byDirection = dir;
            data.dwStartTick = _Communicator.CurrentTick ();
            data.eType = (E_Type.Enum)stateType;
            data.Build ();
            _Communicator.Post (data);
        
            AfterSendProc (stateType);
        }

        private bool CanSendPosition (Vector3 pos, eUnitStateType stateType, sbyte dir)
        {
            // A direction change always sends, but only once a direction has been recorded; after
            // ClearBackupSendPositionValues the backup is none, so this shortcut cannot fire.
            bool check = _backupDir != (sbyte)eUnitDir.none && dir != _backupDir;
            if (check) {
                return true;
            }
            bool canSend = true;
            // The check compares the stored backup with the current _Position, not with the pos
            // argument, and a zero backup counts as no change.
            bool checkPos = !BLUtils.V3Equal (_backupPosition, Vector3.zero) && !BLUtils.V3Equal (_backupPosition, _Position);
            if (IsCheckSamePosition ()) {
                bool checkState = eUnitStateType.none != stateType && stateType != _backupStateType;
                //attack 과 attack_normal 은 구분을 한다.
                if (!checkState) {
                    // attack_normal counts as a new state even when it repeats, so back-to-back
                    // normal attacks are each sent.
                    if (stateType == eUnitStateType.attack_normal) {
                        checkState = true;
                    }
                }
                canSend = checkPos ? true : checkState;
            }
            if (IsCheckMove ()) {
                if (Unit.IsMoveState (_Unit.GetCurrnetStateType ()) && Unit.IsMoveState (_backupStateType)) {
                    canSend = !checkPos;
                }
            }
            if (!canSend) {
                // Standing gets extra sends while nothing else changed. Calls return true, true,
                // false and then repeat, because _countStand climbs to 2, the blocked call falls
                // through, and the reset below sets it back to 0.
                if (stateType == eUnitStateType.standing && _countStand < 2) {
                    ++_countStand;
                    return true;
                }
            }
            _countStand = 0;
            return canSend;
        }

        /// <summary>
        /// Counts standing sends let through past the filter; every other outcome of
        /// CanSendPosition resets it to 0.
        /// </summary>
        private int _countStand = 0;
        /// <summary>
        /// Starts true, so the position-and-state filter in CanSendPosition is on by default.
        /// </summary>
        private bool _checkSamePosition = true;

        public virtual void OnPosition (int x, int y, uint tick, sbyte dir, eUnitStateType eType)
        {
        }

        public virtual void OnDirection (eUnitDir dir)
        {
        }

        public virtual void OnDead ()
        {
            // Base reaction to death hides the whole GameObject; NetworkPlayer overrides this
            // without calling it.
            gameObject.SetActive (false);
        }

        public void OnAttacked (Unit attacker, AttackInfo info)
        {
            _Unit.OnNetAttacked (attacker, info);
        }

        public void OnAttackSuccess (Actor target, uint skillIndex, Share.Standard.NGame.NLogic.NBattleInfo.AttackInfo attackInfo)
        {
            // A target without a NetworkObject has no network UID, so no attack packet is sent for
            // it.
            var targetNet = target.GetComponent<NetworkObject> ();
            if (null == targetNet) {
                return;
            }
            CN_Attack ((ushort)_UID, (ushort)targetNet._UID, skillIndex, attackInfo);
        }

        public void ChangeState (eUnitStateType stateType, sbyte dir)
        {
            // While the unit is not on the ground, a standing state is not applied and only the
            // facing changes.
            if (stateType == eUnitStateType.standing) {
                if (!_Unit.IsGround ()) {
                    SetUnitLookAt (dir);
                    return;
                }
            }
            var changeSuccess = _Unit.ChangeState (stateType, false, false);
            // Facing is set only after the state change succeeds.
            if (changeSuccess) {
                SetUnitLookAt (dir); //그 state는 방향이 있습니다.
            }
        }

        public void SendState (eUnitStateType stateType, sbyte dir)
        {
            _curDir = dir;
            _curState = stateType;
            // For the local player only attack states and dead are sent at once; for any other
            // unit every state is. These immediate sends use force, so CanSendPosition is skipped.
            // Other player states stay in _curState until the next periodic CN_Position carries
            // them, and AfterSendProc then clears them.
            bool check = !_Unit.AmIPlayer () || Unit.IsAttackState (stateType);
            eUnitStateType[] extFilter = {
                eUnitStateType.dead,
            };
            if (!check) {
                for (int i = 0; i < extFilter.Length; ++i) {
                    if (extFilter [i] == stateType) {
                        check = true;
                    }
                }
            }
            if (check) {
                stateType = CheckUnitStateType (stateType, dir);
                if (eUnitStateType.none != stateType) {
                    CN_Position (_Position, dir, stateType, true);
                }
            }
        }

        private eUnitStateType CheckUnitStateType (eUnitStateType stateType, sbyte dir)
        {
            return stateType;
        }

        private void AfterSendProc (eUnitStateType stateType)
        {
            // Clearing _curState after a state goes out keeps the periodic sender from sending the
            // same state again. A none state leaves the last sent state as it was.
            if (eUnitStateType.none != stateType) {
                _curState = eUnitStateType.none;
                _backupStateType = stateType;
            }
            BackupSendPositionValues ();
        }

        private bool IsCheckSamePosition ()
        {
            return _checkSamePosition;
        }

        private bool IsCheckMove ()
        {
            return _checkMove;
        }

        private void SetUnitLookAt (sbyte dir)
        {
            // eUnitDir.none means no direction, so the facing is left unchanged.
            if (dir == (sbyte)eUnitDir.none) {
                return;
            }
            _Unit.LookAt ((eUnitDir)dir);
        }

        protected int Client2ServerPos (float pos)
        {
            // Conversion goes through the NetWorker singleton, so every packet here uses the same
            // client-to-server scale.
            return SingletonMono<NetWorker>.Instance.Client2ServerPos (pos);
        }
    }
}
