/*
 * Drives the Animator on the same object through AnimatorWrapper, using the enum member names as
 * state names on layer 0. Enabling the component plays "Play" and starts a watcher coroutine. Once
 * neither "Play" nor "Explode" is running, the watcher returns the object to "Idle", which is also
 * played on disable.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animator))]
public class AutoAnimationPlay : MonoBehaviour
{
    public enum eAutoAnimationType
    {
        Idle,   
        Play,   
		Explode,
    }

	// Member Variables
	Animator _animator;
	/// <summary>
	/// One cached WaitForSeconds is reused by every run of the watcher.
	/// </summary>
	WaitForSeconds _waitDelay = new WaitForSeconds(0.1f);

	// Monobehaviour Events
	void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	void OnDisable()
	{
		this.PlayAnimator( eAutoAnimationType.Idle );
	}

	void OnEnable()
	{
		if( this.PlayAnimator( eAutoAnimationType.Play ) )
		{
			// The coroutine is started by name so that it can be stopped by the same name, which
			// keeps a single watcher running after re-enabling.
			StopCoroutine( "UpdateForIdle" );
			StartCoroutine( "UpdateForIdle" );
		}
	}

	IEnumerator UpdateForIdle()
	{
		// Waits briefly before the first check, so the check does not run in the same frame that
		// "Play" was requested.
		yield return _waitDelay;

		while( true )
		{
			if( !IsPlaying( eAutoAnimationType.Play ) && !IsPlaying( eAutoAnimationType.Explode ) )
			{
				// Calls OnDisable only to play "Idle"; the component itself stays enabled.
				this.OnDisable();
				break;
			}
			yield return null;
		}
	}

	// Member Methods
	public bool PlayAnimator( eAutoAnimationType type )
	{
		return this.PlayAnimator( type.ToString() );
	}
	bool PlayAnimator( string stateName )
	{
		return AnimatorWrapper.Play( _animator, stateName, 0/*layer*/ );
	}

	public bool IsPlaying( eAutoAnimationType type )
	{
		return this.IsPlaying( type.ToString() );
	}
	bool IsPlaying( string stateName )
	{
		// A disabled or inactive component reports false without asking the Animator.
		if( !this.isActiveAndEnabled )
			return false;
		
		return AnimatorWrapper.IsPlaying( _animator, stateName );
	}
}
