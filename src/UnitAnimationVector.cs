/*
 * Serialized per-unit lists of 2D offsets for push and move animations, looked up by index. An
 * unsupported type, a missing or empty list, or an index past the end gives zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationVector
{
	public Vector2 _vector;
}
public class UnitAnimationVector : MonoBehaviour
{
	public AnimationVector[] _Push;
	public AnimationVector[] _Move;

	public enum eAniMoveType
	{
		push,
		move,
		max
	}

	public Vector2 GetAniVector( eAniMoveType type, int index )
	{
		AnimationVector[] vectors = null;
		
		switch( type ) {
			case eAniMoveType.push:
				vectors = _Push;
				break;
			case eAniMoveType.move:
				vectors = _Move;
				break;
		}

		if( vectors == null
		|| vectors.Length == 0
		|| index >= vectors.Length  ) 
		{
			return Vector2.zero;
		}

		// The Vector2 converts implicitly when AnimationControl returns it as a Vector3 with z 0.
		return vectors[index]._vector;
	}
}
