/*
 * Drains a slider from full to empty over a given time, stepping every 0.1 seconds through
 * InvokeRepeating, and hides itself at the end. IsRuning is true from StartCoolTime until End.
 */
using UnityEngine;

public class CoolTimeSlider : MonoBehaviour 
{
	public UISlider _slider;
	float _current;
	float _maxTime;
	bool _running;

	public float _baseAlpha = 0.5f;
	const float _timeUnitValue = 0.1f;

	public void Init()
	{
		_running = false;
		SetupCoolTime( 0 );
		Hide ();
	}
	
	public void StartCoolTime( float time , bool backgroundRun = false )
	{
		_running = true;
		SetBackGroundRun( backgroundRun );
		CancelInvoke();
		SetupCoolTime( time );
		ActiveCoolTime();
		RunInvokeRepeat();
	}

	void SetBackGroundRun( bool backgroundRun )
	{
		// A background run keeps counting but sets alpha to zero, so nothing shows.
		_slider.alpha = !backgroundRun ? _baseAlpha : 0f;
	}

	public bool IsRuning()
	{
		return _running;
	}

	void Hide()
	{
		this.gameObject.SetActive( false );
	}

	void SetupCoolTime( float time )
	{
		_maxTime = time;
		_current = time;
	}
	
	void ActiveCoolTime()
	{
		this.gameObject.SetActive( true );
	}
	
	void RunInvokeRepeat()
	{
		InvokeRepeating( "UpdateCoolTime" , 0f , _timeUnitValue );
	}
	
	void UpdateCoolTime()
	{
		SetSlider ();
		
		CalcCoolTime ();
		
		if( IsCoolTimeEnd() == true )
		{
			End ();
		}
	}
	
	void SetSlider()
	{
		// Shows the fraction left. With a 2 second time, the third tick shows 1.8 / 2 = 0.9.
		_slider.value =_current / _maxTime;
	}
	
	void CalcCoolTime()
	{
		_current -= _timeUnitValue;
	}
	
	bool IsCoolTimeEnd()
	{
		return _current< 0;
	}
	
	void End()
	{
		_running = false;
		SetupCoolTime( 0 );
		CancelInvoke ();

		Hide ();
	}
}
