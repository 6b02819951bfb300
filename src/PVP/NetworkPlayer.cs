/*
 * Network component for a player unit that runs in one of three modes, chosen by a delegate called
 * on every CoUpdate. The local player keeps _curDir in step with its facing, a remote player
 * replays buffered snapshots to move and change state, and the AI mode does nothing here. For the
 * local player, a coroutine sends position at intervals taken from the balance table. The class
 * also builds summon, trigger, field-object and projectile packets and hands out projectile
 * indices.
 */
namespace PVP
{
    using Share.Packet.NGame.NBattle.NMap;
    using System.Collections;
    using Share.Packet.NGame.NBattle.NAction;
    using Share.Standard.NGame.NLogic.NBattleInfo;
    using UnityEngine;

    public class NetworkPlayer : NetworkObject
    {
        private SnapShot _snapShot = new SnapShot ();
        /// <summary>
        /// Starts as a no-op, so OnCoUpdate has something to call before a mode is chosen.
        /// </summary>
        private System.Action _onUpdate = () => {
        };
        private WaitForSeconds _waitSeconds;
        private WaitForSeconds _waitSecondesJump;
        private WaitForSeconds _waitSecondesMove;
        private uint _propUID;

        public bool _IsEntering{ get; set; }

        public int _KillPlayerCount{ get; set; }

        public int _DeadCount{ get; set; }

        private bool _positionLerpFlag = true;

        /// <summary>
        /// The mode is chosen before _UID is set. The projectile index base is seeded from the UID:
        /// UID 3 gives 30000, so that player's first created index is 30001.
        /// </summary>
        public void Setup (Unit unit, uint UID, bool isMine)
        {
            Setup ();
            if (isMine) {
                SetUpdateControllPlayer ();
            } else {
                SetUdpateRemotePlayer ();
            }
            _UID = UID;
            _Unit = unit;
            _uniqueIdx = _UID * 10000u;
        }

        /// <summary>
        /// Reads three sync intervals in seconds from the balance table. They are cached as
        /// WaitForSeconds objects that the SendPosition loop yields again and again.
        /// </summary>
        public void Setup ()
        {
            var value = GameData.GetBalanceTableValueByFloat (DataForm.Balance.Pvp__Position_Sync_Tick);
            _waitSeconds = new WaitForSeconds (value);
            var jumping = GameData.GetBalanceTableValueByFloat (DataForm.Balance.Pvp__Jumping_Sync_Tick);
            _waitSecondesJump = new WaitForSeconds (jumping);
            var moving = GameData.GetBalanceTableValueByFloat (DataForm.Balance.Pvp__Moving_Sync_Tick);
            _waitSecondesMove = new WaitForSeconds (moving);
        }

        public void SetUpdateControllPlayer ()
        {
            _onUpdate = OnUpdateControllPlayer;
        }

        public void SetUdpateRemotePlayer ()
        {
            _onUpdate = OnUpdateRemotePlayer;
        }

        public void SetUpdateAIPlayer ()
        {
            _onUpdate = () => {
            };
        }

        public void ClearSnapShot ()
        {
            _snapShot.Clear ();
        }

        /// <summary>
        /// Incoming positions are only buffered here; they take effect when OnUpdateRemotePlayer
        /// advances the snapshot.
        /// </summary>
        public override void OnPosition (int x, int y, uint tick, sbyte dir, eUnitStateType eType)
        {
            _snapShot.AddBufferState (x, y, tick, dir, eType);
        }

        public override void OnDirection (eUnitDir dir)
        {
            // Only right counts as right; none and left both face the unit left.
            _Unit._IsTowardRight = dir == eUnitDir.right ? true : false;
        }

        /// <summary>
        /// Does not call the base, so the player's GameObject stays active; only periodic position
        /// sends and the repeating trigger requests stop.
        /// </summary>
        public override void OnDead ()
        {
            StopSendPosition ();
            CancelInvokeCQTrigger ();
        }

        /// <summary>
        /// Drops buffered snapshots and restarts the send loop, whose start also clears the backup
        /// values the next send is compared with.
        /// </summary>
        protected override void ReStartSendPosition ()
        {
            _snapShot.Clear ();
            StopSendPosition ();
            StartSendPosition ();
        }

        public void StartSendPosition ()
        {
            ClearBackupSendPositionValues ();
            // Unity's StopCoroutine by name only stops coroutines that were started by name, so
            // both sides use the same string. Calling this twice without stopping runs two loops.
            StartCoroutine ("SendPosition");
        }

        public void StopSendPosition ()
        {
            StopCoroutine ("SendPosition");
        }

        protected override void OnCoUpdate (float delta)
        {
            _onUpdate ();
        }

        private void OnUpdateControllPlayer ()
        {
            _curDir = _Unit._IsTowardRight ? (sbyte)eUnitDir.right : (sbyte)eUnitDir.left;
        }

        private void OnUpdateRemotePlayer ()
        {
            // The communicator tick is scaled by 0.001 before the snapshot uses it, so a tick of
            // 12500 is passed as 12.5.
            _snapShot.Update (UpdatePosition, OnDirection, NetworkObject._Communicator.CurrentTick () * 0.001f);
        }

        public void SetPositionLerpFlag (bool value)
        {
            _positionLerpFlag = value;
        }

        private long _uniqueIdx;

        /// <summary>
        /// The snapshot calls this with the two surrounding positions and the fraction t between
        /// them. With lerp on and t at 0.25, the unit sits a quarter of the way from l to r; with
        /// lerp off it snaps to r. The return value tells whether a state change was applied.
        /// </summary>
        private bool UpdatePosition (Vector2 l, Vector2 r, float t, eUnitStateType stateType)
        {
            _Position = _positionLerpFlag ? Vector2.Lerp (l, r, t) : r;

            bool checkState = false;

            var unit = _Unit;
            if (eUnitStateType.none != stateType && unit.IsAlive ()) {
                var currentStateType = unit.GetCurrnetStateType ();
                // A state is applied when it differs from the current one, and attack_normal is
                // applied again even when it repeats, so each remote normal attack plays.
                bool check = currentStateType != stateType || eUnitStateType.attack_normal == stateType;
                if (check) {
                    switch (stateType) {
                    case eUnitStateType.standing:
                        // A standing update does not cut off an attack in progress: if the current
                        // state is attack_normal and standing arrives, the attack keeps running.
                        if (Unit.IsAttackState (currentStateType)) {
                            check = false;
                        }
                        break;
                    case eUnitStateType.attack_normal:
                        check = true;
                        break;
                    default:
                        break;
                    }
                }
                if (check) {
                    // Only live units with a non-none state reach this call.
                    checkState = unit.ChangeState (stateType, true, false);
                }
            }
        
            return checkState;
        }

        private IEnumerator SendPosition ()
        {
            while (true) {
                // Sends are not forced, so CanSendPosition may drop one when nothing changed. The
                // wait after each send depends on whether the unit is jumping, moving or neither.
                CN_Position (_Position, _curDir, _curState);
                if (_Unit.IsJumpState ()) {
                    yield return _waitSecondesJump;
                } else if (_Unit.IsMoveState ()) {
                    yield return _waitSecondesMove;
                } else {
                    yield return _waitSeconds;
                }
            }
        }

        #region Real_Send_Packet

        public void OnSummon (int summonDataIndex, int skillLevel)
        {
            // The spawn position comes from SummonSpawner using this player's unit, and the table
            // row's monster index is sent as the summon ID.
            var summon_info = GameData.GetTable<DataTable.SummonInfo> ().GetData (summonDataIndex);
            var pos = SummonSpawner.CalcSummonPos (summon_info, _Unit);
            CN_Summon ((uint)summon_info.Summon_Monster_Idx, summonDataIndex, skillLevel, pos);
        }

        public void CN_Summon (uint summonID, int summonDataIndex, int skillLevel, Vector2 pos)
        {
            CN_Summon data = new CN_Summon ();
            data.wMasterUID = (ushort)_UID;
            data.nInfoIndex = summonID;
            data.nSummonDataIndex = (uint)summonDataIndex;
            data.bySkillLevel = (byte)skillLevel;
            data.stPosion.dwX = Client2ServerPos (pos.x);
            data.stPosion.dwY = Client2ServerPos (pos.y);

            data.Build ();
            _Communicator.Post (data);
        }

        /// <summary>
        /// Only one repeating trigger runs at a time. The new object UID replaces the old one, and
        /// any running CQ_Trigger is cancelled before it is invoked at once and then every interval
        /// seconds.
        /// </summary>
        public void InvokeCQTrigger (uint objectUID, float interval)
        {
            _propUID = objectUID;
            CancelInvokeCQTrigger ();
            InvokeRepeating ("CQ_Trigger", 0, interval);
        }

        public void CancelInvokeCQTrigger ()
        {
            CancelInvoke ("CQ_Trigger");
        }

        private void CQ_Trigger ()
        {
            CQ_Trigger data = new CQ_Trigger ();
            data.wUID = (ushort)_UID;
            data.dwOjectIndex = _propUID;
            data.Build ();
            _Communicator.Post (data);
        }

        public void CN_CreateFieldObject (Vector2 pos, uint tableIndex, byte temaType, byte atkType, byte skillSlot)
        {
            CN_CreateFieldObject data = new CN_CreateFieldObject ();
            data.wUID = (ushort)_UID;
            data.dwX = Client2ServerPos (pos.x);
            data.dwY = Client2ServerPos (pos.y);
            data.dwTableIndex = tableIndex;
            data.byTeamtype = temaType;
            data.atkType = atkType;
            data.skillSlot = skillSlot;

            data.Build ();
            _Communicator.Post (data);
        }

        public void CN_DeadProjectile (long deadIndex, bool nextAni)
        {
            CN_DeadProjectile p = new CN_DeadProjectile ();
            p.wUID = (ushort)_UID;
            p.wProjectileUID = deadIndex;
            // nextAni is sent as 1 when true and 0 otherwise.
            p.byCrash = (byte)(nextAni ? 1 : 0);

            p.Build ();
            _Communicator.Post (p);
        }

        public void CN_CreateProjectile (long Idx)
        {
        }

        #endregion

        public long CreateUniqueProjectTileIdx ()
        {
            // Incrementing before returning means each call gives the next index, rising by one
            // per call for this player.
            _uniqueIdx += 1;
            return _uniqueIdx;
        }

        public void SetUniqueProjectTileIdx (long idx)
        {
            // Only raises the counter, so after a higher index is seen, the next created one is
            // above it. For example, with the counter at 30002, a set of 30010 makes the next
            // index 30011, while a set of 30001 is ignored.
            if (idx > _uniqueIdx) {
                _uniqueIdx = idx;
            }
        }
    }
}
