/*
 * Registers an existing scenario map object and points the camera at its follow anchor. The stored
 * map object is destroyed when it is replaced or removed.
 */
using UnityEngine;

public class ScenarioMap_Info : MonoBehaviour
{
    public GameObject _cameraFollowPos;
    public GameObject _playerPos;
    public GameObject _enemyPos;
}

public class UIScenarioMapControll : MonoBehaviour
{
    public CameraDirecter _cameraDirecter;

    private GameObject _mapObj;

    public void CreateMap(ScenarioMap_Info mapInfo, CameraDirecter cam)
    {
        if( null != _mapObj )
        {
            Destroy( _mapObj );            
        }

        _cameraDirecter = cam;
        _cameraDirecter._IsLateUpdate = true;
        _cameraDirecter.SetCameraTarget( mapInfo._cameraFollowPos);
        _cameraDirecter.SetLerpZeroPoint();

        // The map is not instantiated here; the given object itself is the one destroyed later.
        _mapObj = mapInfo.gameObject;
    }

    public void RemoveMap()
    {
        if( null != _mapObj )
        {
            Destroy( _mapObj );
            _mapObj = null;
        }
    }
}
