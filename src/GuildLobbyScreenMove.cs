/*
 * Scrolls the guild lobby map horizontally by mouse or touch drag, clamping the target's X between
 * _minMoveX and _maxMoveX. Update turns each frame's pointer movement into a horizontal step
 * divided by _sample and passes it to MoveObject. Nothing moves while a tutorial plays or before
 * SetActiveTouchScroll(true) has been called.
 */
using UnityEngine;

public class GuildLobbyScreenMove : MonoBehaviour
{
    public CameraDirecter _cameraDirecter;
    public GameObject _touchMoveTarget;
    public float _sample = 3f;
    public float _minMoveX;
    public float _maxMoveX;
    public float _midMoveX;

    private bool _bLeftClick;
    private int _moveInputIndex = 0;
    private Vector3 _movePostion;
    private Vector3 _oldTouchPos;
    // 이펙트ui 들어가면 false
    bool _canRun = false;
    public void SetActiveTouchScroll(bool can)
    {
        _canRun = can;
    }
    void Update()
    {
        if (SingletonMono<TutorialManager>.Instance.IsPlaying()) return;

        if (_canRun == false) return;

        if (Input.GetMouseButtonDown(_moveInputIndex))
        {
            _oldTouchPos = Input.mousePosition;
            _bLeftClick = true;
        }

        if (_bLeftClick && Input.GetMouseButton(_moveInputIndex))
        {
            var move = Input.mousePosition;
            // Uses the full 2D pointer distance, including vertical movement. For example, a 30
            // pixel drag with _sample 3 gives a step of 10 units.
            float distance = Vector3.Distance(_oldTouchPos, move) / _sample;
            // Dragging right moves the target left (negative X), and dragging left moves it right.
            if (move.x > _oldTouchPos.x)
            {
                _movePostion = new Vector3(-distance, 0, 0);
            }
            else
            {
                _movePostion = new Vector3(distance, 0, 0);
            }
            _oldTouchPos = move;

            MoveObject(_movePostion);
        }

        if (Input.GetMouseButtonUp(_moveInputIndex))
        {
            _bLeftClick = false;
            // On release the last step is applied once more, so the map drifts one extra frame's
            // distance.
            MoveObject(_movePostion);
        }
    }

    void MoveObject(Vector3 _MovePostion)
    {
        float nowPosition;
        nowPosition = _touchMoveTarget.transform.position.x;

        float limitMove = _MovePostion.x;
        // The step is cut short at the bounds. For example, at X 4 with _maxMoveX 5, a step of 3
        // becomes 1, and at a bound a step that points further out becomes 0.
        if (nowPosition + limitMove < _minMoveX)
        {
            limitMove = _minMoveX - nowPosition;
        }
        else if (nowPosition + _MovePostion.x > _maxMoveX)
        {
            limitMove = _maxMoveX - nowPosition;
        }

        _touchMoveTarget.transform.Translate(new Vector3(limitMove, 0, 0), Space.Self);
    }
}
