/*
 * Receives animation events: its public methods play or stop sounds, or pass finish and string
 * events to callbacks set by other code. A callback that is not set is skipped.
 */
using UnityEngine;
using System;

/// <summary>
/// 애니메이션 이벤트에 등록할 함수 정리
/// </summary>
public class AnimationEventFunction : MonoBehaviour
{
	public Action _OnFinsh { get; set; }
	public Action<string> _OnEvent{ get; set; }

	public void SetBgm(int isOn)
	{
		// Only a value of exactly 1 starts the looping BGM; any other value stops it.
		if(1 == isOn)
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound("dragon_BGM",true);
		}
		else
		{
			SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
		}
	}

	public void SetEffect(string soundName)
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundName, false);
	}

	public void SetEffectSound(int soundNumber)
	{
		// The event's integer is cast directly to eSoundID.
		SingletonMono<BLAudioPlayer>.Instance.PlaySound((eSoundID)soundNumber, 1f);
	}

	public void Finsh()
	{
		if( null != _OnFinsh ){
			_OnFinsh();
		}
	}

	public void SetEvent(string eventID)
	{
		if( null != _OnEvent ){
			_OnEvent(eventID);
		}
	}
}
