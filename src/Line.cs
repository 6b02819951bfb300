/*
 * Component holding two public points, p0 and p1, and nothing else.
 */
using UnityEngine;

public class Line : MonoBehaviour {

	public Vector3 p0, p1;
}
