/*
 * Springs a scroll view so that an assigned target object lands on targetPosition, a point given
 * in the local space of the panel's parent. Assigning targetObject, enabling the component, or
 * finishing a drag while enabled all trigger Recenter. Recenter clears the target, so each
 * assignment scrolls the view once.
 */
using UnityEngine;

/// <summary>
/// Inspector class used to implement scrolling to specific objects.
/// </summary>
public class UITargetToLast : MonoBehaviour
{
    //! callback
    public SpringPanel.OnFinished onFinished;

    /// <summary>
    /// Target object
    /// </summary>
    public GameObject targetObject
    {
        get { return mTargetObject; }
        set
        {
            mTargetObject = value;
            Recenter();
        }
    }

    /// <summary>
    /// Target 적용 스크롤 뷰
    /// </summary>
    public UIScrollView mDrag;

    private GameObject mTargetObject;
    public float springStrength = 8f;

    public Vector3 targetPosition;

    void OnEnable()
    {
        Recenter();
    }

    void OnDragFinished()
    {
        if (enabled) Recenter();
    }

    /// <summary>
    /// Recenter ui scroll view
    /// </summary>
    public void Recenter()
    {
        // If the target, scroll view or panel is missing, this returns without clearing
        // mTargetObject, so the same target is used on the next trigger.
        if (mTargetObject == null)
            return;

        if (null == mDrag)
            return;

        if (null == mDrag.panel)
            return;
        if (null == mDrag.panel.cachedTransform)
            return;

        Transform panelTrans = mDrag.panel.cachedTransform;
        var targetPosition_ = targetPosition;
        targetPosition_ = panelTrans.parent.TransformPoint(targetPosition_);
        mDrag.currentMomentum = Vector3.zero;
        Vector3 localA = panelTrans.InverseTransformPoint(mTargetObject.transform.position);
        Vector3 localB = panelTrans.InverseTransformPoint(targetPosition_);
        // The offset is the target's distance from the anchor point in panel space, and
        // subtracting it moves the target onto the anchor. Axes the view cannot move along are
        // zeroed; for example, a horizontal view with an offset of (120, 30, 0) only moves by -120
        // on x.
        Vector3 localOffset = localA - localB;

        if (mDrag.movement == UIScrollView.Movement.Horizontal)
        {
            localOffset.y = 0f;
            localOffset.z = 0f;
        }
        else if (mDrag.movement == UIScrollView.Movement.Vertical)
        {
            localOffset.x = 0f;
            localOffset.z = 0f;
        }
        else if (mDrag.movement == UIScrollView.Movement.Unrestricted)
        {
            localOffset.z = 0f;
        }

        // Spring the panel to this calculated position
        SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
        mTargetObject = null;
    }
}
