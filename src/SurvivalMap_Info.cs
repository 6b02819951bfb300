/*
 * Holds a map's anchor objects and, on Start, shows the optional waypoint object only while the
 * scene loader reports a PVE scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SurvivalMap_Info : MonoBehaviour
{
	public GameObject _cameraFollowPos;
	public GameObject _playerPos;
	public GameObject _enemyPos;
	public GameObject _wayPoint;

	private void Start()
	{
		if (null != this._wayPoint)
		{
			this._wayPoint.SetActive(SingletonMono<SceneLoader>.Instance.IsPVEScene());
		}
	}
}
