/*
 * Coordinates a list of layer cameras for a scene and treats the first entry as the main one. Each
 * LateUpdate it tracks a followed object, sets the follow easing rate, puts a facing-based
 * horizontal lead on the main camera, and picks a size mode by whether an enemy is near. A
 * coroutine started in Awake advances camera effects every frame: one zoom runs in its own slot,
 * and other effects sit in a list with one per type. Size, bounds, follow target and start gap set
 * here are passed to every layer camera, and zoom effects read and write the size through this
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using StaticFunction;
using DataForm;
using System.Linq;

public class CameraDirecter : SingletonScene<CameraDirecter>
{
	[SerializeField]
	private List<BLCamera> _listLayerCamera = new List<BLCamera>();

	#region Camera Normal
	private float _currCamSize;
	private float _camSize = 3.6f;

	private float _currFarsee;
	public float _defaultCamFarsee = 100;
	public float _camFarseeBattle = 200;

	public float _maxLerp = 15;
	public float _minLerp = 2;
	public float _LerpSpeed = 1;

	public float _maxSize = 400;
	public float _minSize = 300;
	#endregion Camera Normal

	#region Camera use Object
	public MonoObject _rightPivot;

	[HideInInspector]
	public float _cameraGap = 1;

	private BLCamera _mainLayerCam;

	private GameObject _follow;
	private Unit _followUnit;



	public List<BLCameraZoomParam> _zoomTemplateList = new List<BLCameraZoomParam>();
	public List<BLCameraShakeParam> _shakeTemplateList = new List<BLCameraShakeParam>();
	#endregion Camera use Object

	#region Camera Update
	public bool _IsLateUpdate { get; set; }
	private CamUpdate _camMode = null;

	public float _StartGap { get; set; }

	public float _Direction { set { _direction = value; } }
	#endregion Camera Update

	#region Camera Effect
	private BLCameraEffect _cameraEffMoving;   //Only One 
	private List<BLCameraEffect> _cameraEffs = new List<BLCameraEffect>();    //Many

	public SpriteRenderer _screenFadeSprite;
	public SpriteRenderer _layerFadeSprite;
	#endregion Camera Effect

	private float _currentLerp;
	private float _direction;

	private Camera _mainCamera;

	private eSpecialCamType _cameraType;

	public eSpecialCamType _CameraType { get { return _cameraType; } }

	#region Camera General Value
	public float _cameraWallGap;
	private CameraProperty _defaultCamValue;
	#endregion Camera General Value

	public static CameraDirecter Create()
	{
		return ResourceManager.CreateGameObject(ConstValues.ResName._battleCommonCamera).GetComponent<CameraDirecter>();
	}

	public void DisableRightPivot()
	{
		this._rightPivot.gameObject.SetActive(false);
	}

	private void Awake()
	{
		_currCamSize = _camSize;
		_currFarsee = _defaultCamFarsee;

		// The list must be non-empty here; each camera's Init runs before any bounds or follow
		// calls reach it.
		_mainLayerCam = _listLayerCamera[0];

		foreach(var iter in _listLayerCamera)
		{
			iter.Init();
		}

		// This snapshot of the inspector values is taken before any PVP override, so
		// LoadDefaultCamValue can restore them.
		SaveDefaultCamValue();

		_IsLateUpdate = true;
		
		_StartGap = 0;

		// Effects advance in this coroutine, separately from the LateUpdate camera movement.
		StartCoroutine("CoUpdate");
	}

	public void SetPVECamera()
	{
		EnableCamera("01");
	}

	public void SetGuildLobbyCamera()
	{
		EnableCamera("01");
		EnableCamera("03");
	}

	public void SetScenarioCamera()
	{
		EnableCamera("00");
		EnableCamera("01");
		EnableCamera("02");
	}

	private void EnableCamera(string cameraName)
	{
		// Matching is by name substring, so "01" enables every layer whose name contains it;
		// nothing is disabled first.
		foreach(var cam in _listLayerCamera)
		{
			if(cam.gameObject.name.Contains(cameraName))
				cam.gameObject.SetActive(true);
		}
	}

	private void DisableCamera(string cameraName)
	{
		foreach(var cam in _listLayerCamera)
		{
			if(cam.gameObject.name.Contains(cameraName))
				cam.gameObject.SetActive(false);
		}
	}

	public void SetLerpZeroPoint()
	{
		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			_listLayerCamera[i].SetLerpZeroPoint();
		}
	}

	public void PlayCameraEffectZoom(int index)
	{
		if(index >= _zoomTemplateList.Count)
			return;

		// The index is both the template position and the value CamEffZoom checks to decide on
		// zooming out.
		var zoomParam = _zoomTemplateList[index];
		var zoomEffect = new CamEffZoom(this, eCameraEffType.zoomIn, zoomParam, index, null);

		AddCameraEffect(zoomEffect);
	}

	public void PlayCameraEffectShake(int index)
	{
		if(index >= _shakeTemplateList.Count)
			return;

		var shakeParam = _shakeTemplateList[index];
		// A null focus leaves the current camera target in place.
		var shakeEffect = new CamEffShake(this, eCameraEffType.shaking, shakeParam, null);

		AddCameraEffect(shakeEffect);
	}

	public void PlayCameraEffectFade(eCameraEffType type, float alpha, float duration, Color color)
	{
		var fadeEffect = new CamEffFade(this, type, duration, color, alpha);

		AddCameraEffect(fadeEffect);
	}

	public void AddCameraEffectPack(Type camType)
	{
		GetMainCamera().gameObject.AddComponent(camType);
	}

	public void RemoveCameraEffectPack(Type camType)
	{
		UnityEngine.Object obj = GetMainCamera().gameObject.GetComponent(camType);
		// !!obj uses Unity's object-to-bool conversion, which is false for a missing or destroyed
		// component.
		if(!!obj)
		{
			Destroy(obj);
		}
	}

	protected IEnumerator CoUpdate()
	{
		while(true)
		{
			UpdateEffects(Time.deltaTime);

			yield return null;
		}
	}

	private void LateUpdate()
	{
		DoLateUpdate(Time.deltaTime);
	}

	public void DoLateUpdate(float dt)
	{
		if(_IsLateUpdate == false)
			return;

		// Nothing moves while no target is set or the target is inactive in the hierarchy.
		if( _follow == null || _follow.activeInHierarchy == false)
			return;

		// Direction is refreshed first so a turn resets the lerp before GetLerp reads it. The lead
		// is then set from direction times the current farsee, and the mode may change it again
		// through SetFarSee.
		CheckCamDirection();

		UpdateCamLerps(dt);

		this._mainLayerCam.SetOffsetX(_direction * _currFarsee);

		UpdateCamMode(dt);
	}

	private void UpdateCamLerps(float dt)
	{
		float lerp = GetLerp(dt);
		// Each camera gets the shared X easing before it moves.
		this._listLayerCamera.Foreach(
				(cam)=>{
							cam.SetLerpX(lerp);
							cam.DoLateUpdate(dt); 
						});
	}

	private void UpdateCamMode(float dt)
	{
		var nearUnit = GetNearestEnemy();
		// The mode is chosen again every frame: effect mode while a zoom runs, normal mode with no
		// enemy, and battle mode otherwise.
		_camMode = GetCamMode(nearUnit);
		_camMode(dt, nearUnit);
	}

	private Unit GetNearestEnemy()
	{
		if(_followUnit == null || Unit._UnitManager == null)
			return null;

		Unit searchUnit = _followUnit.SearchTargetNear(Unit._UnitManager.FindUnits(_followUnit.GetReverseTeamType()));		
		
		return searchUnit;
	}

	private float GetBattleCamSize(Unit nearEnemy)
	{
		
		// The horizontal distance is used as the size directly, clamped to _minSize.._maxSize;
		// with the defaults of 300..400, an enemy 50 units away gives 300.
		float dist = Mathf.Abs(this._follow.transform.position.x - nearEnemy.transform.position.x);
		dist = Mathf.Clamp(dist, _minSize, _maxSize);
		return dist;
	}

	private float GetBattleCamFarsee(Unit nearEnemy)
	{
		// Example: units 260 apart give 130 with the default 100..200 clamp.
		float dist = Mathf.Abs(this._follow.transform.position.x - nearEnemy.transform.position.x) * 0.5f;
		dist = Mathf.Clamp(dist, _defaultCamFarsee, _camFarseeBattle);
		return dist;
	}

	private void UpdateEffects(float dt)
	{
		if (_cameraEffMoving != null)
			UpdateEffectMoving(dt);

		UpdateEffectNormals(dt);
	}

	private void UpdateEffectMoving(float dt)
	{
		_cameraEffMoving.Update(dt);

		if (_cameraEffMoving.isDurationOver())
		{
			_cameraEffMoving.Exit();
			_cameraEffMoving = null;
		}
	}

	private void UpdateEffectNormals(float dt)
	{
		// Exit is called inside the loop, but removal waits until after it, because changing the
		// list during foreach would break enumeration.
		foreach (BLCameraEffect item in _cameraEffs)
		{
			item.Update(dt);

			if (item.isDurationOver())
				item.Exit();
		}

		this._cameraEffs.RemoveAll(eff => eff.isDurationOver());
	}

	private void AddCameraEffect(BLCameraEffect eff)
	{
		switch (eff._effType)
		{
			// A new effect of these types replaces any listed effect of the same type; the
			// replaced one is removed without Exit.
			case eCameraEffType.other:
			case eCameraEffType.shaking:
			case eCameraEffType.screen_fade:
			case eCameraEffType.layer_fade:
				this._cameraEffs.RemoveAll(x => x._effType == eff._effType);
				this._cameraEffs.Add(eff);
				eff.Enter();
				break;
			case eCameraEffType.zoomIn:
			case eCameraEffType.zoomOut:
			case eCameraEffType.zoomAuto:
				// The cast assumes zooms are CamEffZoom, so a CamEffZoomAuto would throw here.
				// The new effect is entered only when it replaces the running one, which then exits.
				var kept = GetLargeZoomEff((CamEffZoom)_cameraEffMoving, (CamEffZoom)eff);
				if (kept == eff)
				{
					if (_cameraEffMoving != null)
						_cameraEffMoving.Exit();
					_cameraEffMoving = eff;
					eff.Enter();
				}
				break;
		}
	}

	public void RemoveCameraEffect(eCameraEffType effType)
	{
		this._cameraEffs.RemoveAll(x=> x._effType == effType);
	}

	private CamEffZoom GetLargeZoomEff(CamEffZoom running, CamEffZoom add)
	{
		if (running == null)
			return add;

		// The larger focus size wins; on a tie the running effect stays and the new one is
		// dropped.
		CamEffZoom eff = add.GetZoomSize() > running.GetZoomSize() ? add : running;

		return eff;
	}

	private void CheckCamDirection()
	{
		// A change of facing resets the lerp to _minLerp, so the camera eases slowly toward the
		// new lead side.
		if(_followUnit == null || this._direction == _followUnit.GetDirectionX())
			return;
		
		this._direction = _followUnit.GetDirectionX();
		this._currentLerp = _minLerp;
	}

	private bool isMoving()
	{
		if (_followUnit == null || _direction == _followUnit.GetDirectionX())
			return false;
		
		return _followUnit.IsMoveState() || _followUnit.IsDashState();
	}

	private CamUpdate GetCamMode(Unit enemy)
	{
		if(_cameraEffMoving != null)
			return CamUpdate_Effect;
		else if(enemy == null)
			return CamUpdate_Normal;
		
		return CamUpdate_Battle;
	}

	private delegate void CamUpdate(float dt, Unit enemy);

	private void CamUpdate_Normal(float dt, Unit enemy)
	{
		// With t = dt, the size closes dt of the remaining gap per frame, about 1.7% at 60 fps.
		SetCameraSize(Mathf.Lerp(_currCamSize, _camSize, dt));
		SetFarSee(_defaultCamFarsee);
	}

	private void CamUpdate_Battle(float dt, Unit enemy)
	{
		float camSize = GetBattleCamSize(enemy);
		float camFarsee = GetBattleCamFarsee(enemy);
		
		SetCameraSize(Mathf.Lerp(_currCamSize, camSize, dt));
		SetFarSee(Mathf.Lerp(_currFarsee, camFarsee, dt));
	}

	private void CamUpdate_Effect(float dt, Unit enemy)
	{

	}

	private float GetLerp(float dt)
	{
		float lerp = _currentLerp;

		// In a cut-scene the lerp climbs from the zero set by SetCameraTarget without a cap, and
		// normal mode returns once it reaches _maxLerp.
		if (_cameraType == eSpecialCamType.CutScene)
		{
			lerp += dt * _LerpSpeed;
			_currentLerp = lerp;

			if (_currentLerp >= _maxLerp)
				_cameraType = eSpecialCamType.Non;
		}
		else if(_followUnit == null || _followUnit.GetCurrentState()._StateType == eUnitStateType.standing)
		{
			// With a standing unit or no unit, the lerp jumps to ten times _minLerp, capped: with
			// 2 and 15 that gives 15.
			lerp = _minLerp * 10;
			_currentLerp = Mathf.Min(lerp, _maxLerp);
		}
		else			
		{
			// While moving, the lerp grows by dt*_LerpSpeed up to _maxLerp; from 2 after a turn,
			// reaching 15 takes 13 s at speed 1.
			lerp += dt * _LerpSpeed;
			_currentLerp = Mathf.Min(lerp, _maxLerp);
		}

		return _currentLerp;
	}

	public Camera GetMainCamera()
	{
		if(_listLayerCamera == null || _listLayerCamera.Count == 0)
		{
			return null;
		}
		// The main camera component is looked up once and cached.
		if(_mainCamera == null)
		{
			_mainCamera = _mainLayerCam.GetComponent<Camera>();
		}
		return _mainCamera;
	}

	public Vector3 GetMainCameraMaxPoint()
	{
		return _mainLayerCam.maxCameraPoint;;
	}

	public void SetCameraTarget(GameObject target, float lerpSpeed, eSpecialCamType camType = eSpecialCamType.Non)
	{
		// A special camera type restarts the lerp from zero so the cut-scene branch of GetLerp
		// ramps it up.
		if (camType != eSpecialCamType.Non)
			_currentLerp = 0f;

		_cameraType = camType;
		
		SetCameraTarget(target);
		SetLerpSpeed(lerpSpeed);
	}

	public void SetCameraTarget(GameObject target)
	{
		// The target must not be null. A target under a Unit is followed at that unit's bottom
		// socket; any other object is followed directly.
		_followUnit = GetUnit(target);

		if(_followUnit != null)
			_follow	= _followUnit.GetSocketTransBottom().gameObject;
		else
			_follow = target;

		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			_listLayerCamera[i].SetFollowingTarget(_follow);
		}
	}

	private Unit GetUnit(GameObject obj)
	{
		return obj.GetComponentInParent<Unit>();
	}

	public void SetCameraStartGap(float startGap)
	{
		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			_listLayerCamera[i]._StartGap = startGap;
		}
	}

	public void SetCameraMinPoint(Vector3 pos)
	{
		
		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			// The X bound moves inward by 640*0.01 = 6.4 plus _cameraWallGap, and Y is pushed
			// 30000 outward, which leaves Y loosely bounded even after the layer's Y scaling.
			_listLayerCamera[i].SetCameraMinPoint(pos, new Vector3(GetPosXByWallGap(), -30000));
		}
	}
	
	public void SetCameraMaxPoint(Vector3 pos)
	{
		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			_listLayerCamera[i].SetCameraMaxPoint(pos, new Vector3(-GetPosXByWallGap(), 30000));
		}
	}

	private float GetPosXByWallGap()
	{
		return 640 * 0.01f + _cameraWallGap;
	}
	
	public void SetCameraDefaultPoint()
	{
		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			// The default bounds take no wall gap.
			_listLayerCamera[i].SetCameraMaxPoint(new Vector3(ConstValues.Game.Normal._cameraMaxWidth, ConstValues.Game.Normal._cameraMaxHeight), Vector3.zero);
			_listLayerCamera[i].SetCameraMinPoint(new Vector3(ConstValues.Game.Normal._cameraMinWidth, ConstValues.Game.Normal._cameraMinHeight), Vector3.zero);
		}
	}

	private void SetFarSee(float value)
	{
		_currFarsee = value;
		// The sign of the lead follows the facing direction.
		this._mainLayerCam.SetOffsetX(_direction * value);
	}

	private void SetLerpSpeed(float value)
	{
		_LerpSpeed = value;
	}

	public GameObject GetCameraTarget()
	{
		return _follow;
	}

	public void SetCameraSize(float size)
	{
		// The size is stored so zoom effects and mode lerps read back what they last set; each
		// layer then applies its own 0.98 scale.
		_currCamSize = size;

		for(int i = 0; i < _listLayerCamera.Count; i++)
		{
			_listLayerCamera[i].SetCameraSize(size);
		}
	}

	public float GetCamSizetDefault()
	{
		return _camSize;
	}

	public void SetCamSizeDefault(float value)
	{
		_camSize = value;
	}

	public float GetCamSize()
	{
		return _currCamSize;
	}

	private void SaveDefaultCamValue()
	{
		CameraProperty camProperty = new CameraProperty();
		
		camProperty.cameraWallGap = _cameraWallGap;
		camProperty.defaultCamFarsee = _defaultCamFarsee;
		camProperty.camFarseeBattle = _camFarseeBattle;
		camProperty.maxLerp = _maxLerp;
		camProperty.minLerp = _minLerp;
		camProperty.LerpSpeed = _LerpSpeed;
		camProperty.maxSize = _maxSize;
		camProperty.minSize = _minSize;

		_defaultCamValue = camProperty;
	}

	public void LoadPVPCamValue()
	{
		// PVP removes the lead and sets min and max to the same balance value, so the battle size
		// stays fixed.
		_defaultCamFarsee = 0;
		_camFarseeBattle = 0;
		_maxSize = GetPVPCamSize();
		_minSize = GetPVPCamSize();
	}

	public float GetPVPCamSize()
	{
		return GameData.GetBalanceTableValueByFloat(Balance.Pvp_Camera_Size);
	}

	public void LoadDefaultCamValue()
	{
		CameraProperty camProperty = _defaultCamValue;
		
		_cameraWallGap = camProperty.cameraWallGap;
		_defaultCamFarsee = camProperty.defaultCamFarsee;
		_camFarseeBattle = camProperty.camFarseeBattle;
		_maxLerp = camProperty.maxLerp;
		_minLerp = camProperty.minLerp;
		_LerpSpeed = camProperty.LerpSpeed;
		_maxSize = camProperty.maxSize;
		_minSize = camProperty.minSize;

		// The restored lead is applied now instead of waiting for the next mode update.
		SetFarSee(_defaultCamFarsee);
	}

	public void SetStartCamera()
	{
		// GetCameraPoint uses and clears _StartGap during SetLerpZeroPoint, so the gap is set
		// again afterward for the next eased update.
		_mainLayerCam._StartGap = _cameraGap;

		SetLerpZeroPoint();

		_mainLayerCam._StartGap = _cameraGap;
	}

	public bool IsInCameraRange(float x)
	{
		return _mainLayerCam.IsInCameraRange(x);
	}

}
