/*
 * Spawns hero units by team. Previous players are destroyed, BattleManager creates new units at
 * the spawn points, and each unit gets its team color and a queued resource load before the queue
 * starts. The units are then locked against horizontal movement and rotation and given
 * _animationTimeScale as their time scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUnitCreator_UnPvp : UIUnitCreator
{
    public List<Unit> _units;
    public float _animationTimeScale = 0.5f;

    public void CreatePlayerUnit(List<QueryForm.HeroInfoData> heroes, List<Vector3> _spawnPoint)
    {
        for (int i = 0; i < _listPlayers.Count; i++)
        {
            GameObject.Destroy(_listPlayers[i].GetGameObject());
        }

        Init_PropertySet();
        _units = SingletonScene<BattleManager>.Instance.CreateEventPlayerUnit(heroes, _spawnPoint);
        
        for (int i = 0; i < heroes.Count; i++)
        {
            ResourceManager.LoadPlayerResources((eUnitName)heroes[i]._heroInfo.hero_seq);
            // _units is indexed in step with heroes, so the created list must match heroes in both
            // order and count.
            _units[i].SetTeamColor(heroes[i]._Team);
        }

        // When every queued resource has loaded, OnLoadFinish calls AddUnitToPool on the current
        // battle mode's summon spawner.
        ResourceManager.StartLoadQ(OnLoadFinish);
        SetFreezePosition(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation);
        SetHeroesTimeScale(_animationTimeScale);
    }

    public List<Unit> GetTeamPlayer(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum team)
    {
        return _units.FindAll(obj => obj._UnitTeamColor == team);
    }

    public void HideAll()
    {
        _units.ForEach(obj => obj.SetActive(false));
    }

    private void OnLoadFinish()
    {
        BattleManager.GetBattleMode()._SummonSpawner.AddUnitToPool();
    }

    public void SetFreezePosition(RigidbodyConstraints2D type)
    {
        _units.ForEach(obj => 
        {
            Rigidbody2D rigid = obj.GetRigidbody();
            rigid.constraints = type;
        });
    }

    public void SetHeroesTimeScale(float scale)
    {
        _units.ForEach(obj =>
        {
            obj.SetTimeScale(scale);
        });
    }
}
