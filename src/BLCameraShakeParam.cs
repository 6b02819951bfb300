/*
 * Inspector shake settings copied by CamEffShake; _gap is seconds between shake steps.
 */
using UnityEngine;

public class BLCameraShakeParam : MonoBehaviour {

	public float _duration = 0.0f;
	public float _amountX = 0.0f;
	public float _amountY = 0.0f;
	public float _magnitude = 0.0f;
	public float _gap = 0.03f;   //delay
}
