/*
 * Sends each of two minimap alerts, an enemy structure attacked or the player's own team damaged,
 * to its own notice marker at a world position.
 */
using UnityEngine;
public class MiniMapControllor : MonoBehaviour
{
    public MiniMapNotice _AttackEnemyStruct;
    public MiniMapNotice _MyTeamDemageEffect;

    public void SetAttackEnemyStructNotice(Vector3 worldMap)
    {
        _AttackEnemyStruct.Setup(worldMap);
    }

    public void SetMyTeamDemageNotice(Vector3 worldMap)
    {
        _MyTeamDemageEffect.Setup(worldMap);
    }
}
