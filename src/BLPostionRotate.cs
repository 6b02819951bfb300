/*
 * Moves the object in a circle around a pivot that is stored relative to its starting local
 * position.
 */
using UnityEngine;

public class BLPostionRotate : MonoBehaviour {

    public Vector3 pivot = Vector3.zero;
    public float speed = 1;

	// Use this for initialization
	void Start () {
        // Turns the offset set in the Inspector into an absolute local position.
        this.pivot = new Vector3(pivot.x + this.transform.localPosition.x, pivot.y + this.transform.localPosition.y, pivot.z + this.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.localPosition = RotatePointAroundPivot(this.transform.localPosition, pivot, speed);
	}

    public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 VPivot, float angles)
    {
        // The speed is applied as degrees per call on all three axes and is not scaled by frame
        // time.
        Quaternion rotation = Quaternion.Euler(angles, angles, angles);

        return rotation * (point - VPivot) + VPivot;
    }
}
