/*
 * Counts down whole seconds in a label, ticking once a second through InvokeRepeating, and hides
 * itself when the count is done.
 */
using UnityEngine;

public class CoolTimeLabel : MonoBehaviour 
{
	public UILabel	_label;
	float _setCoolTIme;

	const float _timeUnitValue = 1f;

	public void StartCoolTime( float time )
	{
		CancelInvoke();
		SetupCoolTime( time );
		ActiveCoolTime();
		RunInvokeRepeat();
	}

	void SetupCoolTime( float time )
	{
		_setCoolTIme = time;
	}

	void ActiveCoolTime()
	{
		this.gameObject.SetActive( true );
	}

	void RunInvokeRepeat()
	{
		InvokeRepeating( "UpdateCoolTime" , 0f , _timeUnitValue  );
	}

	/// <summary>
	/// Each tick shows the value and then subtracts one. With time 3 the label reads 3, 2, 1, 0,
	/// and the fourth tick ends the count once the value falls to -1.
	/// </summary>
	void UpdateCoolTime( )
	{
		SetLabel ();

		CalcCoolTime ();

		if( IsCoolTimeEnd() == true )
		{
			End ();
		}
	}

	void SetLabel()
	{
		_label.text = ((int)_setCoolTIme).ToString();
	}

	void CalcCoolTime()
	{
		_setCoolTIme -= 1;
	}

	bool IsCoolTimeEnd()
	{
		return _setCoolTIme < 0;
	}

	void End()
	{
		SetupCoolTime( 0 );
		CancelInvoke ();

		this.gameObject.SetActive( false );
	}
}
