/*
 * Keeps a scene-wide object pool of battle popups under two keys, each starting with ten instances
 * loaded from resources. New instances are attached under the battle HUD when battle info is
 * available. Callers take inactive instances by key, and Close empties the pool.
 */
using UnityEngine;
public class BuffIconRes : SingletonScene<BuffIconRes>
{
    private GameObjectPool _pool = new GameObjectPool();

    public void CreatePool()
    {
        CreatePool(AttachParent, 10, "UI/Battle/BuffDebuff", "BuffDebuff");
        CreatePool(AttachParent, 10, "UI/Battle/detection", "detection");
    }

    void CreatePool(System.Action<GameObject> initCallback, int poolCount, string resPath, string keyName)
    {
        GameObject popupResource = ResourceManager.LoadFromResourcesFolder(resPath) as GameObject;

        // The callback is set before instantiating so that it is in place when the instances are
        // created.
        _pool.SetInitCallback(initCallback);
        _pool.InstantiateAndAdd(keyName, popupResource, poolCount);
        _pool.SetExtend();
    }

    // 부모.
    void AttachParent(GameObject textRes)
    {
        UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
        if(null != battleInfo)
        {
            BLUtils.SetChildToParent(textRes, battleInfo._hud.gameObject);
        }
    }

    public GameObject GetDetection(Unit owner)
    {
        return _pool.GetInActiveObject("detection");
    }

    public BuffIcon GetBuffText(Unit owner)
    {
        return _pool.GetInActiveObject("BuffDebuff").GetComponent<BuffIcon>();
    }

    public void Close()
    {
        _pool.Clear();
    }
}
