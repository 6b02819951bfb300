/*
 * Holds references set in the Unity Inspector for one content button: its mode, labels, effects,
 * animation and button objects.
 */
using UnityEngine;

public class ContentType : MonoBehaviour {

	public UILabel _label;
	public eBattleModeType _content;
	public GameObject _pressedEffect;

	public SkeletonAnimation _skeletonAnimation;

	public GameObject _button;
	public GameObject _disableButton;

	public UILabel _labelLockInfo;
	public string _localizeLabelKey;

	public UIMainLobbyBtnType _btnType;
}
