/*
 * Base for networked PVP scenes. A subclass's OnAwake calls InitScene, which registers the
 * loading-complete callback, loads the map, creates every network player at its spawn point, hooks
 * the revival and leave-user callbacks and attaches map network objects under a new repository
 * object. When GameScene's resource queue finishes, DoLoadFinish sends the loading-complete notice
 * through NetWorker. The OnLoadingComplete callback starts a coroutine that clears the loading UI
 * and starts the battle, whose start action requests battle info and begins sending the local
 * player's position.
 */
using DataForm;
using DataTable;
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace PVP
{
    public class PVPScene : GameScene
    {
        /// <summary>
        /// Stage and background bundle and asset names, filled by subclasses from their map tables
        /// and handed to LoadMap.
        /// </summary>
        public class MapResourceInfo
        {
            public string mapBundleName;
            public string mapAssetName;
            public string bgBundleName;
            public string bgAssetName;
        }

        void Start()
        {
            // Start runs after Awake, so input is locked only after the InitScene work done from
            // OnAwake.
            SingletonMono<InputManager>.Instance.Lock();
        }

        protected void InitScene(MapResourceInfo mapInfo, eStage_Type eStageType)
        {
            // Any exception here is logged and not rethrown, so a failed step leaves the scene
            // half built.
            try{
                SingletonScene<CameraDirecter>.Instance.DisableRightPivot();            
                // Registered before the map and players load, so the handler is already in place
                // by the time loading completes.
                SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnLoadingComplete, OnLoadingComplete);

                GameObject stageObj = LoadMap(mapInfo.mapBundleName, mapInfo.mapAssetName, mapInfo.bgBundleName, mapInfo.bgAssetName);

                // Players are created inside this call, between BattleManager.Init and
                // SetupAfterCreatePlayers, so the stage object must be loaded first.
                InitBattleManager(eStageType, stageObj);
                SetCallback();

            // 각 맵에 추가된 NetObject를 처리하기 위해 이 하위에 맵 오브젝트를 자식으로 붙여준다.
                GameObject objRepository = new GameObject("NetObjectRepository");
                objRepository.transform.position = Vector3.zero;
            // 네트워크 오브젝트 초기화
                SingletonMono<NetWorker>.Instance._Match.LoadMapObject(objRepository.transform);
                // Loads resources by unit name for every player in the match, not only the local
                // one.
                SingletonMono<NetWorker>.Instance._Match.ForEachPlayerInfos((info)=>{
                    ResourceManager.LoadPlayerResources(info.unitStatus._unitName);
                });

                SingletonScene<FieldObjectManager>.Instance.SetNetworkSpawnObject();
                SingletonScene<ProjectileManager>.Instance.SetNetworkObject();
                // This is PVPScene's own virtual method; GameScene's private method of the same
                // name only runs from GameScene.OnAwake, which MobaScene and TagMatchScene
                // override without calling base.
                LoadCommonProb();
            }catch(Exception e){ Debug.LogException(e); }
        }

        protected virtual void LoadCommonProb()
        {
            SingletonScene<EffectManager>.Instance.LoadAssetsAll("pvp_common");
            SingletonScene<EffectManager>.Instance.LoadAssetsAll("pvp_effect_common");
        }

        protected void PlayBGM(eSoundID id)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(id, 1f);
        }

        private void InitBattleManager(eStage_Type eStageType, GameObject stageObj)
        {
            SingletonScene<BattleManager>.Instance.Init(eStageType, 0, stageObj);

            CreatePlayers(stageObj);

            SingletonScene<BattleManager>.Instance.SetupAfterCreatePlayers(0);
        }
        
        private void CreatePlayers(GameObject stageObj)
        {
            // Spawn points are read from the stage before the factory below looks them up by
            // spawnIndex.
            SpawnPointControl.SetSpawnPoint(stageObj);
            
            // NetWorker calls this factory for each player with its status, whether it is the
            // local controllable player and its spawn slot, and takes back the built unit.
            SingletonMono<NetWorker>.Instance.CreatePlayers((DataTypes.UnitStatus unitStatus, bool isControlablePlayer, byte spawnIndex)=>{
                SpawnPoint spawnPoint = SpawnPointControl.GetSpawnData(spawnIndex);
                Unit unit = SingletonScene<BattleManager>.Instance.CreatePlayer(unitStatus, spawnPoint._Pos, isControlablePlayer);
                // The flag comes from the virtual GetUseTeamMatchStatsFlag, so each subclass's
                // rule table decides it.
                unit._stat.SetUseTeamMatchStatsFlag(IsUseTeamMatchStats());
                SingletonMono<NetWorker>.Instance._Match.SetupActiveSkillLevel(unit);
                SingletonMono<NetWorker>.Instance._Match.SetupCrestPassive(unit, unitStatus._heroInfoData._crestList);
                unit.SetupLevel(unitStatus._level);

                unit._SkillManager.ApplyPassiveCrestCoolTime();
                unit.Setup();
                unit.LookAt(spawnPoint._Dir);
                unit.SetupJumpInfoNetworkHero();

                foreach(var v in unit._WeaponDic){
                    v.Value.AddComponent<SkeletonAniCulling>();
                }
                unit._StateManager._CheckPriorityFlag = true;
                return unit;
            });
        }

        private void SetCallback()
        {
            SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnRevivalCount, (object o)=>{
                // Convert.ToSingle accepts any boxed numeric payload; a payload that cannot be
                // converted throws inside the callback.
                float time = Convert.ToSingle(o);
                BattleManager.GetUIBattleInfo().SetDeathCounter(time);
            });
            SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnRemoveUser, (object o)=>{
                // A direct cast, so a payload that is not LeaveUserInfo throws
                // InvalidCastException.
                LeaveUserInfo useId = (LeaveUserInfo)o;
                PlayerInfo info = SingletonMono<NetWorker>.Instance._Match.FindPlayerInfo(useId.uID);
                BattleManager.GetUIBattleInfo().SetLeaveUser(info);
            });
        }

        protected override void DoLoadFinish ()
        {
            // Reached from GameScene.OnLoadFinish after both spawner pools are filled.
            SingletonMono<NetWorker>.Instance.CQ_LoadingComplete ();
        }
        
        protected virtual void OnStartAction()
        {
            SingletonMono<NetWorker>.Instance.CN_BattleInfoRequest();
            // Position sending for the local player begins only once the battle has started.
            SingletonMono<NetWorker>.Instance.GetMyPlayer().StartSendPosition();
        }

        protected void OnLoadingComplete(object obj)
        {
            StartCoroutine (StartLoadComplete ());
        }

        IEnumerator StartLoadComplete ()
        {
            yield return new WaitForSeconds(0.3f);
            UIManager._Instance.ClearBaseUIMode ();
            UIManager._Instance.ClearUILoading ();
            // OnStartAction is passed as the start callback, so subclass overrides run when
            // BattleManager starts the battle.
            SingletonScene<BattleManager>.Instance.SetBattleStart(100, new System.Action(OnStartAction));
        }

        protected void OnDead(int spawnTime)
        {
            SingletonMono<NetWorker>.Instance.StartRevivalTime(spawnTime);
        }
        
        void OnDestroy()
        {
            // Releases the NetWorker singleton when this scene object is destroyed.
            SingletonMono<NetWorker>.Release();
        }

        /// <summary>
        /// The base returns 0; IsUseTeamMatchStats treats only 1 as on, so any other table value
        /// also leaves team match stats off.
        /// </summary>
        public virtual int GetUseTeamMatchStatsFlag()
        {
            return 0;
        }

        bool IsUseTeamMatchStats()
        {
            return GetUseTeamMatchStatsFlag() == 1;
        }
    }
}
