/*
 * Holds references to one lobby button's base, lock, red alarm and bonus event visuals.
 */
using UnityEngine;

public class UIMainLobbyBtnType : MonoBehaviour {
	public GameObject _btnBase;
	public UILabel _labelBase;
	public GameObject _iconLock;
	public UILabel _labelLock;
	public GameObject _redAlarm;
	public GameObject _objBonusEvent;		// 피버 이벤트 오브젝트
	public UILabel _lblBonusEvent;
}
