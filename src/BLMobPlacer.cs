/*
 * Scene components for wave spawning. BLMobPlacer marks a spawn point, holds its SpawnUnitInfo and
 * keeps a unit enum and its integer index in step in the Inspector. BLMobWaveTrigger and
 * BLTutorialWaveTrigger are box colliders that call their _onWaveTrigger callback with their wave
 * number when a matching unit enters and their WaveData condition is Trigger, then disable the
 * collider. PoweredRunWave fires the same callback without any collision, and GetMobPlacers
 * collects the placers under a trigger, inactive ones included.
 */
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

#region Game Object CallBack
public class BLMobPlacer : MonoBehaviour
{
    public bool _fixedDirection;

    public eUnitDir _firstDirection;

    public eUnitName _name = eUnitName.none;
    public int _nameIdx = -1;
    [Range(1,10)]
    public int _wave = 1;

    eUnitName _nameOld = eUnitName.none;
    int _nameIdxOld = -1;

    public SpawnUnitInfo _spawnInfo = new SpawnUnitInfo();

    /// <summary>
    /// Tags the object as a mob spawn and, when the info's mob index is not none, copies it into
    /// _name.
    /// </summary>
    public void Setup(SpawnUnitInfo spwanInfo)
    {
        _spawnInfo = spwanInfo;
        SetTag();
        CheckValidateUnitName();
    }

    void SetTag()
    {
        gameObject.tag = ConstValues.Tags._mobspawn;
    }

    void CheckValidateUnitName()
    {
        if( _spawnInfo._mobIndex != eUnitName.none )
        {
            _name = _spawnInfo._mobIndex;
        }
    }

    /// <summary>
    /// Runs in the editor when an Inspector value changes, so whichever of _name or _nameIdx was
    /// edited decides the other.
    /// </summary>
    void OnValidate()
    {
        this.ChangeName();
    }

    void ChangeName()
    {
        // 1) compare _nameIndex
        // 2) compare _name
        bool changeVarOrConst = true;
        // The index is checked first, so if both fields changed at once the index wins. For
        // example, setting _nameIdx to 3 sets _name to (eUnitName)3. If neither changed, the flag
        // stays true and _nameIdx is re-derived from _name.
        if( _nameIdxOld != _nameIdx )
        {
            _nameIdxOld = _nameIdx;
            changeVarOrConst = false;
        }
        else if( _nameOld != _name )
        {
            _nameOld = _name;
            changeVarOrConst = true;
        }

        // if changeVarOrConst == true, _name value is controlled
        // if changeVarOrConst == false, _nameIdx value is controlled
        if( changeVarOrConst )
            _nameIdx = (int)_name;
        else
            _name = (eUnitName)_nameIdx;
    }
}
#endregion

#region Game Object CallBack
[RequireComponent( typeof( BoxCollider2D ) )]
[ExecuteInEditMode]
public class BLMobWaveTrigger : MonoBehaviour 
{
	public BoxCollider2D _col;

	[Range(1,10)]
	public int _waveNumber  = 1;
	WaveData 	_waveData;
	public int 		_monsterGroup;

	/// <summary>
	/// Starts as an empty lambda, so the callback can be invoked before any listener is assigned
	/// without a null check.
	/// </summary>
	public Action<int> _onWaveTrigger               = ( waveIndex ) => { };

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor.
	/// </summary>
	void Reset()
	{
		_col = GetComponent<BoxCollider2D>();
	}

	/// <summary>
	/// Stores the WaveData that OnTriggerEnter2D reads and turns the collider into a trigger of the
	/// configured size.
	/// </summary>
	public void Init(int waveNum, int monGroup, WaveData waveData)
	{
		_waveNumber = waveNum;
		_monsterGroup = monGroup;
		_waveData = waveData;

		_col 			= GetComponent<BoxCollider2D>();
		_col.size 		= ConstValues.Game.Normal._triggerSize;
		_col.isTrigger  = true;
	}

    void OnTriggerEnter2D (Collider2D other) 
	{
		// Together with disabling the collider after it fires, this lets a wave fire at most once
		// until the collider is enabled again.
		if(_col.enabled == false)
        	return;

        if( !IsColliedUnit( other ) )
            return;

        // Units entering waves with any other condition are ignored; such waves can still be
        // started through PoweredRunWave.
        if( _waveData._condition != WaveCondition.Trigger )
        	return;

        _onWaveTrigger( _waveNumber );
        _col.enabled = false;
    }
	/// <summary>
	/// Fires the wave whatever its condition and collider state.
	/// </summary>
	public void PoweredRunWave()
	{
		_onWaveTrigger( _waveNumber );
        _col.enabled = false;
	}

    bool IsTriggerType( WaveData data )
    {
        return data._condition == WaveCondition.Trigger;
    }

	bool IsColliedUnit( Collider2D other )
	{
		return Common.Tags.IsWaveUnitTag( other );
	}

	public WaveData GetWaveData()
	{
		return _waveData;
	}

	public BLMobPlacer[] GetMobPlacers()
	{
		return gameObject.GetComponentsInChildren<BLMobPlacer>(true);
	}
}
#endregion

#region Game Object CallBack
/// <summary>
/// Wave numbers range from 0 to 150, and any value from 100 up makes the collider a solid dash wall
/// instead of a trigger.
/// </summary>
public class BLTutorialWaveTrigger : MonoBehaviour 
{
	public BoxCollider2D _col;

	[Range(0,150)]
	public int _waveNumber  = 0;
	public WaveData 	_waveData;
	public int 		_monsterGroup;

	public GameObject[] _coll_Hide;
	public GameObject[] _coll_Show;

	public Action<int> _onWaveTrigger               = ( waveIndex ) => { };

	void Reset()
	{
		_col = GetComponent<BoxCollider2D>();
	}

	public bool IsDashWall()
	{
		return (100 <= _waveNumber);
	}

	/// <summary>
	/// Reapplies the size and trigger flag on every enable. _col is only filled by Reset, so it
	/// must already be set in the Inspector. For a dash wall the collider becomes solid and
	/// TutorialManager is told about it.
	/// </summary>
	public void OnEnable()
	{
		_col.size 		= ConstValues.Game.Normal._tutotriggerSize;
		_col.isTrigger  = true;

		if(this.IsDashWall())
        {
			_col.isTrigger  = false;
			SingletonMono<TutorialManager>.Instance.ShowDashWallCollider(this.gameObject);
        }
    }
	/// <summary>
	/// Checks run in order: a null object, then the wave condition, then the Player or NPC tag.
	/// </summary>
	void OnTriggerEnter2D (Collider2D sideCollider) 
	{
		GameObject collidedUnit = sideCollider.gameObject;
        if( null == collidedUnit )
            return;
		if( _waveData._condition != WaveCondition.Trigger )
        	return;
        if( !IsColliedUnit( collidedUnit ) )
            return;

		// After firing, the tutorial is advanced and the controllable player is forced to stand
		// and stop.
		ShowHideObject();
		SingletonMono<TutorialManager>.Instance.JumpToWaitCollEvent();
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
		SingletonMono<TutorialManager>.Instance._IsWaitColl = false;
		
		SingletonScene<UnitManager>.Instance.GetControllablePlayer().ChangeState_StandingForce();
		SingletonScene<UnitManager>.Instance.GetControllablePlayer().OnStop();
    }

	void ShowHideObject()
	{
		_onWaveTrigger.Invoke(_waveNumber);
		_col.enabled = false;
		// Shows come before hides, so an object listed in both arrays ends up hidden.
		ShowObjects();
		HideObjects();
	}

	public void ShowObjects()
	{
		// Null or empty arrays are skipped. Null or destroyed entries fail Unity's bool check and
		// are also skipped.
		if(_coll_Show == null || _coll_Show.Length == 0) return;
		for( int i=0; i< _coll_Show.Length; i++)
		{
			if(_coll_Show[i])
			{
				_coll_Show[i].SetActive(true);
			}
		}
	}

	public void HideObjects()
	{
		if(_coll_Hide == null || _coll_Hide.Length == 0) return;
		for( int i=0; i<_coll_Hide.Length; i++)
		{
			if(_coll_Hide[i])
			{
				_coll_Hide[i].SetActive(false);
			}
		}
	}
	public void PoweredRunWave()
	{
		_onWaveTrigger.Invoke(_waveNumber);
		_col.enabled = false;
	}

    bool IsTriggerType( WaveData data )
    {
        return data._condition == WaveCondition.Trigger;
    }

	bool IsColliedUnit( GameObject colUnit )
	{
		return colUnit.CompareTag("Player") || colUnit.CompareTag("NPC");
	}

	public WaveData GetWaveData()
	{
		return _waveData;
	}

	public BLMobPlacer[] GetMobPlacers()
	{
		return gameObject.GetComponentsInChildren<BLMobPlacer>(true);
	}
}
#endregion
