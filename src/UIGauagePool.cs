/*
 * Scene-wide pool of gauge prefabs loaded from Resources. AddObject creates count copies keyed by
 * their path, and GetObject returns an inactive copy for that same key string.
 */
using UnityEngine;

public class UIGauagePool : SingletonScene<UIGauagePool>
{
    private GameObjectPool _pool = new GameObjectPool();

    private void Awake()
    {
        _pool.SetExtend();
    }

    public void AddObject(string path, int count)
    {
        var baseObject = ResourceManager.LoadFromResourcesFolder<GameObject>(path);
        _pool.InstantiateAndAdd(path, baseObject, count);
    }

    public GameObject GetObject(string name)
    {
        return _pool.GetInActiveObject(name);
    }
}

/// <summary>
/// Holds a well's HP slider and refill slider.
/// </summary>
public class WellHpBar : MonoBehaviour
{
    public UISlider wellHPBar;
    public UISlider WellRefillBar;
}
