/*
 * Tag match variant that also plays the tag match background music during initialization and uses
 * UIBattleInfoPvpTag.
 */
using UnityEngine;

public class PvpTagMatchMode : PVPMode
{
    public PvpTagMatchMode(eStage_Type type) : base(type)
    {
    }

    protected override void OnInit(int stageIndex)
    {
        _MonsterSpawner = MonsterSpawnerNoramlDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_TagMatch);
    }

    protected override void SetUIInfoCompont()
    {
        _UIInfo = Object.FindObjectOfType<UIBattleInfoPvpTag>();
    }
}
