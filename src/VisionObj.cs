using UnityEngine;

public class VisionObj : MonoBehaviour {

    public Unit _mine;

    public void Setup(Unit target)
    {
        _mine = target;
    }

}
