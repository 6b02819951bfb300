/*
 * Result star pair. Show holds the disappearing star on the first frame of its clip with animator
 * speed zero and hides the appearing star. PlayDisappear runs the clip, and PlayAppear reveals the
 * other star.
 */
using UnityEngine;

public class PVE_ResultStarAnimation : MonoBehaviour 
{
	public Animator 	_disappear;			// 사라지는 별
	public GameObject	_appear;			// 나타나는 별

	public void PlayDisappear()
	{
		AnimatorWrapper.Play( _disappear, "playGameStarDisapper", 0, 0f, 1f );
	}

	public void PlayAppear()
	{
		_appear.SetActive( true );
	}

	public void Hide()
	{
		_disappear.gameObject.SetActive( false );
		_appear.SetActive(false );
	}

	public void Show()
	{
		_disappear.gameObject.SetActive( true );
		_disappear.Play( "playGameStarDisapper", 0, 0f );
		_disappear.speed = 0f;
		_appear.SetActive(false );
	}
}
