/*
 * Plans and spawns reward boxes for a stage. InitPVE builds _dropRule, with one entry per wave,
 * from the size of the stage drop list: the last wave takes any surplus, and the other waves get
 * one drop each, either all of them or at random. SetLastMonsterDropBox looks up the current wave
 * in that rule. Boxes come from a pool of at most two, and each collected box advances the counter
 * through BoxCallBack.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropItemManager : MonoBehaviour
{
	public Transform	_arrivePoint;
	public GameObject	_dropBox;
	public GameObject	_attachAnchor;
	
	public UITweenScore _tweenCount;
	public AnimationCurve _curve;

	public GameObject	_boxRoot;
	
	int 				_monsterDropItemCount;
	int 				_getCount;

	List<Box> 			_boxList 		= new List<Box>();
	const int			_maxCount		= 2;

	int					_currentWave;
	int[]				_dropRule;

	int					_maxWave;
	int					_maxdropitemWave;

	public void InitPVE( int maxWave )
	{
		_monsterDropItemCount = QueryData._StageInfo._stageDropItemList.Count;
		_getCount = 0;

		_maxWave = maxWave;
		_maxdropitemWave = _maxWave;

		CreateDropItemRule();
	}

	public float _xPositionBaseGap = 0.2f;
	public float _springStrength = 0.2f;

	public void HideDropBox()
	{
		_attachAnchor.SetActive( false );
	}

	public void SetLastMonsterDropBox( Unit unit, Unit monster )
	{
		// _currentWave is 1-based and must lie within the wave count. Only whether the entry is
		// positive matters, and each call tries to drop one box.
		if( _dropRule != null && _dropRule.Length > 0 )
		if( _dropRule[ _currentWave - 1 ] > 0 )
			DropBox( unit, monster );
	}
	
	public void SetDestroyerDropBox( Unit unit, Unit monster )
	{
		DropBox( unit, monster );
	}


	private void DropBox( Unit unit, Unit monster )
	{
		Box currentDropBox = null;
		
		// The last inactive box in the list is reused. A new one is made only while the pool holds
		// fewer than two; otherwise no box drops.
		foreach( Box box in _boxList )
			if( !box.IsActive() )
				currentDropBox = box;

		if( currentDropBox == null )
			if( _boxList.Count < _maxCount )
		{
			currentDropBox = CreateBox();
			_boxList.Add( currentDropBox );
		}
			
		if( currentDropBox == null )
			return;

		currentDropBox.gameObject.transform.parent = null;
		currentDropBox.gameObject.transform.position = monster.GetGameObject().transform.position;

		currentDropBox.SetInfo( unit, BoxCallBack );
	}

	public void PreLoad()
	{
		if( null == _boxRoot )
			_boxRoot = new GameObject( "Pool_Box" );

		for( int i = 0; i < _maxCount; i++ )
			_boxList.Add( CreateBox() );
	}

	Box CreateBox()
	{
		GameObject obj = ResourceManager.InstantiateGameObject( _dropBox );
		Box box = obj.GetComponent<Box>();
		
		box.transform.parent = _boxRoot.transform;
		box._stateMgr.SetActive( false );
		
		return box;
	}

	private void BoxCallBack()
	{
		_getCount++;
		_tweenCount.StartCounter( _getCount );
	}

	public void SetCurrentWave( int wave )
	{
		_currentWave = wave;
	}

	void CreateDropItemRule()
	{
		// With no stage drops or no waves, no rule is built here.
		if( _monsterDropItemCount == 0 || _maxdropitemWave == 0 )
			return;

		_dropRule = new int[ _maxdropitemWave ];
		int monsterDropItemCount = SetLastWaveDropitem ();
		SetNormalWaveDropItem( monsterDropItemCount );
	}

	void SetNormalWaveDropItem( int dropItemCount )
	{
		// The drops left over are compared with the waves before the last. Zero means exactly one
		// drop for each of those waves.
		int ramainCount = CalcWaveDropItemRamainCount( dropItemCount, _maxdropitemWave - 1 );

		if( ramainCount == 0 )
		{
			SetFullDropitem( dropItemCount );
		}
		else if( dropItemCount > 0 )
		{
			SetRandomDropitem( dropItemCount );
		}
	}

	void SetFullDropitem( int dropItemCount )
	{
		for( int i = 0; i < dropItemCount; i ++ )
		{
			_dropRule[i] = 1;
		}
	}

	void SetRandomDropitem( int dropItemCount )
	{
		int index = 0;
		// Wrapping one short of the end keeps the random pass off the last wave.
		int dropRuleDataLength = _dropRule.Length - 1;

		int probability = 20; // 20프로

		while( true )
		{
			// Each step has a 20 percent chance to mark an empty wave. It keeps cycling until all
			// remaining drops are placed.
			if( false == BLUtils._Random.IsInNext100( probability ) ||
			    1 == _dropRule[index] )
			{
				index++;

				if( index >= dropRuleDataLength )
					index = 0;

				continue;
			}
					
			_dropRule[index] = 1;
			dropItemCount--;

			index++;

			if( index >= dropRuleDataLength )
				index = 0;

			if( 0 == dropItemCount )
				break;
		}
	}

	int SetLastWaveDropitem()
	{
		int maxIndex = _dropRule.Length - 1;

		// Example: 5 drops over 3 waves give the last wave 1 + 2 = 3 and return 2, one each for
		// waves 1 and 2. With 2 drops over 5 waves, the last wave gets 1 and the other drop is
		// placed at random.
		int ramainCount = CalcWaveDropItemRamainCount( _monsterDropItemCount, _maxdropitemWave );

		if( ramainCount <= 0 )
		{
			_dropRule[maxIndex]=1;
			return _monsterDropItemCount - 1;
		}
		else
		{
			_dropRule[maxIndex]++;
			_dropRule[maxIndex] = _dropRule[maxIndex] + ramainCount;
		}

		return _monsterDropItemCount - _dropRule[maxIndex];
	}

	int CalcWaveDropItemRamainCount( int curDropItemCount, int curMax )
	{
		return curDropItemCount - curMax;
	}
}
