using UnityEngine;

/// <summary>
/// Hides map objects whose level is below the current optimisation mode.
/// </summary>
public class MapObjController : MonoBehaviour {

    [SerializeField]
	private eOptimizationType _type;
    /// <summary>
    /// 오브젝트 설치한 곳의 현재 모드
    /// </summary>
    public void SetupActive(eOptimizationType type)
    {
        // Compares enum values numerically; objects are never reactivated here.
        if(_type < type)
        {
            gameObject.SetActive(false);
        }
    }
}
