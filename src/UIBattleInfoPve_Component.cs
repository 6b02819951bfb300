/*
 * Exposes one scene object reference, _timeOverEff, assignable from the Unity editor.
 */
using UnityEngine;

public class UIBattleInfoPve_Component : MonoBehaviour
{
	public GameObject _timeOverEff;
}
