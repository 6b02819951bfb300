using UnityEngine;

/// <summary>
/// Inspector class used to implement scrolling to specific objects.
/// </summary>
public class UITargetTo : MonoBehaviour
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
            // Setting the target scrolls at once; Recenter then clears it, so reading it back
            // afterwards gives null.
            Recenter();
        }
    }

    /// <summary>
    /// Target 적용 스크롤 뷰
    /// </summary>
    public UIScrollView mDrag;

    private GameObject mTargetObject;
    public float springStrength = 8f;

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
        if (mTargetObject == null)
            return;

        Transform panelTrans = mDrag.panel.cachedTransform;
        // The world point of the panel parent's origin is the spot the target is moved to.
        Vector3 offset = panelTrans.parent.TransformPoint(Vector3.zero);
        mDrag.currentMomentum = Vector3.zero;
        Vector3 localA = panelTrans.InverseTransformPoint(mTargetObject.transform.position);
        Vector3 localB = panelTrans.InverseTransformPoint(offset);
        Vector3 localOffset = localA - localB;

        // The offset is restricted to the scroll view's movement axes, so the spring never moves
        // along a locked axis.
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
        // The target is cleared, so later enables and drag ends do not scroll back to it again.
        mTargetObject = null;
    }
}
