/*
 * Scrolls a target object horizontally by mouse drag. The camera follows the target, and units
 * from the unit creator move toward it every frame. Input is read only while hand control is
 * enabled.
 */
using UnityEngine;

public class MovieDirector : MonoBehaviour
{
    public static string StartCallBtnFun;

    public CameraDirecter _cameraDirecter;

    public UIUnitCreator _uiUnitCreator;

	public GameObject _touchMoveTarget;

    protected bool _bLeftClick = false;

    protected int _MoveInputIndex = 0;    
    protected Vector3 _MovePostion = Vector3.zero;
    protected Vector3 _OldMousePos = Vector3.zero;
    
    public float _minMoveX = -260;
    public float _maxMoveX = 3270;

    protected bool _bHandEnable = true;
    
    public float _sample = 3.0f;
    
    private void Start ()
    {
        Init();
	}

    private void Init()
    {
        _cameraDirecter.SetCameraTarget(_touchMoveTarget);
        SetHandControl(true);
        _uiUnitCreator.Init();
    }

	private void Update ()
    {
        this.Update( Time.deltaTime );
	}

    private void Update( float dt )
    {
        UpdatePosition();

        _uiUnitCreator.ApprochToTarget(_touchMoveTarget.transform);
    }

    public void SetOnOff(bool isOn)
    {
        SetHandControl(isOn);
    }

    public void SetHandControl(bool bEnable)
    {
        _bHandEnable = bEnable;
    }

    private void UpdatePosition()
    {
        if( _bHandEnable )
        {
            //LeftMouseButtonDown
            if ( Input.GetMouseButtonDown( _MoveInputIndex ) )
            {
                _OldMousePos = Input.mousePosition;
                _bLeftClick = true;
            }

            if( _bLeftClick && Input.GetMouseButton( _MoveInputIndex ) )
            {
                Vector3 NewMousePos = Input.mousePosition;            
                
                // The step is the full mouse distance, vertical motion included, divided by
                // _sample; only its sign comes from x. Example: a drag from (100,50) to (130,50)
                // with _sample 3 gives 10. The mouse moved right, so the target moves -10,
                // opposite to the drag.
                float fmove = Vector3.Distance( _OldMousePos, NewMousePos ) / _sample;

                if( NewMousePos.x > _OldMousePos.x )
                    _MovePostion = new Vector3( -fmove, 0, 0 );
			    else
                    _MovePostion = new Vector3( fmove, 0, 0 );

                _OldMousePos = NewMousePos;
                
                MoveObject(_MovePostion);
            }
            
            if ( Input.GetMouseButtonUp( _MoveInputIndex ) )
            {
                _bLeftClick = false;
                // On release, the last drag step is applied once more.
                MoveObject( _MovePostion);
            }
        }
    }

    private void MoveObject( Vector3 _MovePostion )
    {
        float nPosX;

        Vector3 touchTargetPos = _touchMoveTarget.transform.position;

        nPosX = touchTargetPos.x;
        
        float mx = _MovePostion.x;

        // Clamps the step so the target ends inside _minMoveX.._maxMoveX. Example: at 3265 with a
        // step of 10, the target would reach 3275, past 3270, so the step becomes 5.
        if( nPosX + mx < _minMoveX )
        {
            mx = _minMoveX - nPosX;
        }
        else if( nPosX + _MovePostion.x > _maxMoveX )
        {
            mx = _maxMoveX - nPosX;
        }

		_touchMoveTarget.transform.Translate( new Vector3( mx, 0, 0 ), Space.World );
    }

    public void btnBack()
    {
        // Stops the background music before loading the title scene.
        SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
        SceneLoader.LoadScene( eBLSceneName.Title );
    }

    public void btnReplay()
    {

    }
}
