/*
 * Base MonoBehaviour for battle scenes. Awake creates the camera director and FSM creator and runs
 * the OnAwake hook, which by default loads the shared in-game effects. It then wires the effect
 * camera pivot and buff icon pool and starts the resource load queue with OnLoadFinish as its
 * callback. That callback fills the summon and monster spawner pools and then calls the
 * DoLoadFinish hook.
 */
using DataTable;
using UnityEngine;


public class GameScene : MonoBehaviour
{
    private void Awake() {
    	CameraDirecter.Create ();
        UnitFactory.FSMCreator.Create();
		OnAwake ();

        // The method is passed as a delegate, so the right pivot position is read each time
        // EffectBase asks for it and is not fixed at Awake.
        EffectBase.SetCameraPivotPosition(GetCameraRightPivot);
        SingletonScene<BuffIconRes>.Instance.CreatePool();
        ResourceManager.StartLoadQ(OnLoadFinish);
        InitScenarioFlag();
	}

    protected virtual void OnAwake ()
    {
        LoadCommonProb ();
    }

    protected virtual void InitScenarioFlag()
    {
        SingletonScene<BattleManager>.Instance.CloseScenarioFlag();
    }

    private Vector3 GetCameraRightPivot()
    {
        return SingletonScene<CameraDirecter>.Instance._rightPivot._Position;
    }

    private void OnLoadFinish ()
    {
		BattleMode battleMode = BattleManager.GetBattleMode ();
        battleMode._SummonSpawner.AddUnitToPool();
        battleMode._MonsterSpawner.AddUnitToPool();
		DoLoadFinish ();
	}

	protected virtual void DoLoadFinish ()
    {
	}

    protected GameObject LoadMap(string stageBundleName, string stageAssetName, string bgBundleName, string bgAssetName)
    {
        return SingletonMono<ResourceManager>.Instance.LoadMap(stageBundleName, stageAssetName, bgBundleName, bgAssetName, null);
    }
    
    protected GameObject LoadMap(GameObject prefab, string bgBundleName, string bgAssetName)
    {
        return SingletonMono<ResourceManager>.Instance.LoadMap(prefab, bgBundleName, bgAssetName, null);
    }

    void LoadCommonProb ()
    {
        SingletonScene<EffectManager>.Instance.LoadAssetsAll ("ingame_common");
    }
}
