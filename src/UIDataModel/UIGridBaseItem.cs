/*
 * Serves as the base for list items that can live in a scrolling grid, or stand alone when
 * _BaseGrid is null. In grid mode, Init adds an empty child at the bottom edge of the collider as
 * a probe point. While the grid's draggable panel has any momentum, Update tests whether that
 * probe is visible in _Panel. When an item turns hidden, it starts the grid's ItemIsInvisible
 * coroutine with _dataTackerValue. Grid-mode clicks and presses are forwarded to the grid with
 * _Sequence. Standalone clicks go to the callback registered with RegistOnClickCallback.
 * Subclasses override SetBaseGridData to bind their data and return an id.
 */
using UnityEngine;
using System;

namespace UIDataModel
{
    public class UIGridBaseItem : MonoBehaviour
    {
        [HideInInspector]
        public UIBaseGrid _BaseGrid;
        [HideInInspector]
        public UIPanel _Panel;
        [HideInInspector]
        public int _dataTackerValue;
        [HideInInspector]
        public int _Sequence;
        [HideInInspector]
        public long _uniqueIdx;

        GameObject _VisibilityFoucsObject;
        public TweenScale onClickTweenScale;
        public TweenScale onPressTweenScale;
        BoxCollider2D thisCollider;
        Action<GameObject> _onClick;
        bool isVisible = true;

        void Start()
        {
            // Init runs once in Start, so _BaseGrid must already be set by then for the probe
            // object and collider to be prepared.
            Init();
        }

        void Init()
        {
            if (!IsGridObject())
            {
                return;
            }

            thisCollider = GetComponent<BoxCollider2D>();
            transform.localScale = new Vector3(1f, 1f, 1f);
            _VisibilityFoucsObject = BLUtils.NGUICreateEmptyGameObject("_VisibilityFoucsObject", gameObject);
            // The probe sits below the centre by half of (collider height plus the absolute
            // offset). For example, size.y 100 and offset.y -10 give y = -55.
            _VisibilityFoucsObject.transform.localPosition = new Vector3(0f, -(thisCollider.size.y + Mathf.Abs(thisCollider.offset.y)) / 2f, 0f);
        }

        void Update()
        {
            if (!IsGridObject())
            {
                return;
            }

            Vector3 momentum = _BaseGrid.draggablePanel.currentMomentum;
            // Visibility is only checked while the panel is scrolling, which keeps the test out of
            // idle frames.
            if (Mathf.Abs(momentum.y) > 0f || Mathf.Abs(_BaseGrid.draggablePanel.currentMomentum.x) > 0f)
            {
                CheckVisibilty();
            }
        }

        bool IsGridObject()
        {
            return _BaseGrid != null;
        }

        /// <summary>
        /// The base returns 0; subclasses return the bound entry's unique index to the grid.
        /// </summary>
        public virtual long SetBaseGridData(object data)
        {
            return 0L;
        }

        public bool verifyVisibility()
        {
            if (!IsGridObject())
            {
                return false;
            }
            return _Panel.IsVisible(_VisibilityFoucsObject.transform.position);
        }

        public bool isActiveObject()
        {
            // Returns the cached flag, which starts true and only changes inside CheckVisibilty.
            return isVisible;
        }

        public void RegistOnClickCallback(Action<GameObject> action)
        {
            _onClick = action;
        }

        void OnClick()
        {
            // In grid mode the click goes only to the grid, and any registered _onClick is
            // skipped.
            if (IsGridObject())
            {
                _BaseGrid.itemClicked(_Sequence);
            }
            else if (_onClick != null)
            {
                _onClick(gameObject);
            }
            // The click tween plays in both modes, even when no handler ran.
            CallClickTweenScale();
        }

        public void CallClickTweenScale()
        {
            if (onClickTweenScale != null)
            {
                onClickTweenScale.ResetToBeginning();
                onClickTweenScale.PlayForward();
            }
        }

        void OnDrag(Vector2 delta)
        {
        }

        void OnPress(bool isDown)
        {
            if (!IsGridObject())
            {
                return;
            }
            _BaseGrid.itemIsPressed(_Sequence, isDown);
            BLUtils.PlayTween(onPressTweenScale);
        }

        void CheckVisibilty()
        {
            if (!IsGridObject())
            {
                return;
            }

            bool visible = _Panel.IsVisible(_VisibilityFoucsObject.transform.position);
            // Only a change of state counts: turning hidden notifies the grid, while turning
            // visible again just updates the flag.
            if (visible != isVisible)
            {
                isVisible = visible;
                if (!isVisible)
                {
                    StartCoroutine(_BaseGrid.ItemIsInvisible(_dataTackerValue));
                }
            }
        }

        public virtual void RefreshUI()
        {
        }
    }
}
