/*
 * Holds scene references for the camera follow point, player, enemy and waypoint positions.
 */
using UnityEngine;

public class ArenaPlayMap_Info : MonoBehaviour
{
    public GameObject _cameraFollowPos;
    public GameObject _playerPos;
    public GameObject _enemyPos;
    public GameObject _wayPoint;
}
