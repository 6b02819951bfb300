/*
 * Spawns the named boss's Spine model under _bossAnchor for the awake popup. The prefab comes from
 * the monster's bundle, with a _g suffix on its resource name. It is moved to the UI layer, placed
 * at sorting order 1 on the PreEffect sorting layer, and set to loop its standing animation on
 * track 0.
 */
using DataForm;
using DataTable;
using UnityEngine;

public class UI_Pop_GuildBoss_Awake : MonoBehaviour
{
    public GameObject _bossAnchor;

    GameObject _monsterSpine;

    public void Setup(eUnitName bossName)
    {
        BaseStats baseStat = GameData.GetTable<Stats>().GetData(bossName);
        string[] strSplit = bossName.ToString().Split('_');

        string names = string.Empty;

        for (int i = 0; i < strSplit.Length; i++)
        {
            names += strSplit[i];
        }

        string bundle = baseStat._MonsterState.BundleName;
        string res = string.Format("{0}_g", baseStat._MonsterState.resource);

        // Each call adds a new instance under the anchor, and _monsterSpine keeps only the latest
        // one.
        _monsterSpine = BLUtils.CreateGameObjectWithParent(bundle, res, _bossAnchor);
        BLUtils.ChangeLayersRecursively(_monsterSpine.transform, "UI");

        Renderer renderer = _monsterSpine.GetComponent<Renderer>();
        if (renderer)
        {
            renderer.sortingOrder = 1;
            renderer.sortingLayerName = eSortingLayerType.PreEffect.ToString();
        }

        SkeletonAnimation animator = _monsterSpine.GetComponent<SkeletonAnimation>();
        if (animator)
        {
            animator.state.SetAnimation(0, eUnitAnimation.standing.ToString(), true);
        }
    }
}
