/*
 * Moves a target object along x by mouse drag or gamepad. The camera follows the target, and units
 * from the unit creator move toward it every frame. Every move goes through MoveObject, which
 * clamps to _minMoveX.._maxMoveX. DockObject jumps the target to a chosen x without that clamp.
 * Drag input is ignored while a tutorial is playing.
 */
using UnityEngine;

public class UIUnitMover : MonoBehaviour
{
    public enum eDockType
    {
        Left,
        Center,
        Right,
        Variable,
    }

    public CameraDirecter _cameraDirecter;

    public UIUnitCreator _uiUnitCreator;

	public GameObject _touchMoveTarget;

    public float _minMoveX;
    public float _maxMoveX;
    public float _midMoveX;

    protected bool _bLeftClick = false;

    protected int _MoveInputIndex = 0;    
    protected Vector3 _MovePostion = Vector3.zero;
    protected Vector3 _OldTouchPos = Vector3.zero;
    
    public float _sample = 3.0f;

	private void Start ()
    {
        InitCamera();
        _uiUnitCreator.Init();
	}

    private void InitCamera()
    {
        _cameraDirecter.SetCameraTarget(_touchMoveTarget);

        _cameraDirecter.SetCamSizeDefault(7);
        _cameraDirecter.SetCameraSize(7);
        _cameraDirecter.SetLerpZeroPoint();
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

    private float _leftStick_h;

    private bool _isLeftDown;
    private bool _isRightDown;
    private bool _isLeftDownPad;
    private bool _isRightDownPad;
    private bool _isLeftUp;
    private bool _isRightUp;
    private bool _isLeftUpPad;
    private bool _isRightUpPad;

    /// <summary>
    /// Press flags latch: once set, each stays true until UpdateInputGamePadUp sees the release, so
    /// a held direction keeps moving on every call.
    /// </summary>
    private void UpdateInputGamePadDown()
    {
        _leftStick_h = Input.GetAxis("HorizontalG");

        if (_isLeftDownPad == false)
        {
            _isLeftDownPad = Input.GetButtonDown("Dpad_Left_J");
        }
        if (_isRightDownPad == false)
        {
            _isRightDownPad = Input.GetButtonDown("Dpad_Right_J");
        }

        if (_isLeftDown == false)
        {
            _isLeftDown = _leftStick_h <= -0.5f;
        }
        if (_isRightDown == false)
        {
            _isRightDown = _leftStick_h >= 0.5f;
        }

        if (_isLeftDownPad || _isLeftDown)
        {
            // The step is a tenth of _minMoveX, negated for right. Example: with _minMoveX at -20,
            // left moves -2 and right moves +2 per call.
            _MovePostion.x = _minMoveX * 0.1f;
            MoveObject(_MovePostion);
        }
        if (_isRightDownPad || _isRightDown)
        {
            _MovePostion.x = -(_minMoveX * 0.1f);
            MoveObject(_MovePostion);
        }
    }

    private void UpdateInputGamePadUp()
    {
        _leftStick_h = Input.GetAxis("HorizontalG");

        _isLeftUpPad = Input.GetButtonUp("Dpad_Left_J");
        _isRightUpPad = Input.GetButtonUp("Dpad_Right_J");
        _isLeftUp = false;
        if (_isLeftDown)
        {
            // The stick counts as released once it returns past -0.5 or 0.5 toward the center.
            _isLeftUp = _leftStick_h > -0.5f;
        }
        _isRightUp = false;
        if (_isRightDown)
        {
            _isRightUp = _leftStick_h < 0.5f;
        }

        if (_isLeftUpPad || _isRightUpPad)
        {
            if (_isLeftDownPad || _isRightDownPad)
            {
                // A zero step still goes through MoveObject, which leaves the target in place
                // unless it is outside the bounds; if it is, the target is pulled back to the
                // nearest bound.
                _MovePostion.x = 0;
                MoveObject(_MovePostion);

                // Releasing either pad direction clears both pad flags.
                _isLeftDownPad = false;
                _isRightDownPad = false;
            }
        }

        if (_isLeftUp || _isRightUp)
        {
            if (_isLeftDown || _isRightDown)
            {
                _MovePostion.x = 0;
                MoveObject(_MovePostion);

                _isLeftDown = false;
                _isRightDown = false;
            }
        }
    }

    private void UpdatePosition()
    {
        if( SingletonMono<TutorialManager>.Instance.IsPlaying() == true )
        {
            return;
        }

        //LeftMouseButtonDown
        if ( Input.GetMouseButtonDown(_MoveInputIndex) )
        {
            _OldTouchPos = Input.mousePosition;
            _bLeftClick = true;
        }

        // The drag step is the mouse distance divided by _sample, applied opposite to the
        // horizontal drag direction. The last step is applied once more on release.
        if (_bLeftClick && Input.GetMouseButton(_MoveInputIndex))
        {
            Vector3 NewTouchPos = Input.mousePosition;            

            float fmove = Vector3.Distance(_OldTouchPos, NewTouchPos) / _sample;

            if (NewTouchPos.x > _OldTouchPos.x)
                _MovePostion = new Vector3(-fmove, 0, 0);
            else
                _MovePostion = new Vector3(fmove, 0, 0);

            _OldTouchPos = NewTouchPos;

            MoveObject(_MovePostion);
        }

        if (Input.GetMouseButtonUp(_MoveInputIndex))
        {
            _bLeftClick = false;
            MoveObject(_MovePostion);
        }
    }

    private void MoveObject( Vector3 _MovePostion )
    {
        float nPosX;

        Vector3 touchTargetPos = _touchMoveTarget.transform.position;

        nPosX = touchTargetPos.x;
        float mx = _MovePostion.x;

        // Example: at x 2 with _minMoveX 0 and a step of -5, the target would reach -3, so the
        // step becomes -2.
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

    /// <summary>
    /// variablePos is read only for Variable.
    /// </summary>
    public void DockObject( eDockType dockType, float variablePos )
    {
        Vector3 dockVecter = new Vector3(0,0,0);
        float moveDist = 0.0f;

        switch(dockType)
        {
            case eDockType.Left:
                dockVecter.x = _minMoveX;
                break;
            case eDockType.Center:
                dockVecter.x = _midMoveX;
                break;
            case eDockType.Right:
                dockVecter.x = _maxMoveX;
                break;
            case eDockType.Variable:
                dockVecter.x = variablePos;
                break;
        }

        // Translates by the difference instead of setting the position. Example: at x 2, docking
        // to a _midMoveX of 5 moves by 3. The target is not clamped.
        moveDist = dockVecter.x - _touchMoveTarget.transform.position.x;

        dockVecter.x = moveDist;
        _touchMoveTarget.transform.Translate( dockVecter, Space.World );
    }

    public void ChangeUnit() { _uiUnitCreator.ChangeUnit(); }
}
