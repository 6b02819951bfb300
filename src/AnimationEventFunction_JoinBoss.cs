/*
 * Fills the description label from the monster string table using _monsterIdx on Start, and plays
 * sounds by index when animation events call it.
 */
using UnityEngine;

public class AnimationEventFunction_JoinBoss : MonoBehaviour
{
	public int _monsterIdx;
	public UILabel _lblDesc;
	public GameObject _bossAnchor;
	public Animator _anim;

	public void Start()
	{
		SetDescText();
	}

	public void SetDescText()
	{
		_lblDesc.text = DataString._BaseString.GetString(eStringTableName.String_Monster_Desc, _monsterIdx);
	}

	public void PlaySound(int soundIdx)
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundIdx, 1f, false);
	}
}
