/*
 * Plain component holding two inspector-set integers, battleModeType and dummyIdx, with no
 * behaviour of its own.
 */
using UnityEngine;

public class TutorialDummy : MonoBehaviour
{
	public int battleModeType;
	public int	dummyIdx;
}
