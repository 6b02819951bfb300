/*
 * Marks one type icon with its category and its attack, defence and class values. isTypeWin holds
 * the latest comparison.
 */
using UnityEngine;
using DataTable;


public class UIArenaHeroType : MonoBehaviour {

	public eArenaHeroTypes _type;
	public ePVPArenaAttType _attType;
	public ePVPArenaDefType _defType;
	public ePVPArenaClassType _classType;
	public UILabel _upValue;
	public GameObject _effect;

	public bool isTypeWin = false;
}
