/*
 * Holds a unit's optional circle-collider object and keeps its layer, active state and tag in step
 * with the owning unit. SetCollider takes the object, tags its first child and copies the owner's
 * layer. Init pushes a given layer onto whatever object is already held, so if SetCollider runs
 * before Init the owner layer is only copied once SetLayer or Init is called. Readers fall back to
 * the owner position, layer 0 or radius 0 when no collider is held.
 */
using UnityEngine;
using ExtensionMethods;
using StaticFunction;

/// <summary>
/// 유닛(몬스터, 플레이어)이 갖는 Collider 정보를 관리 하는 객체
/// </summary>
public class UnitColliderBox
{
    #region Var
    private Unit _owner = null;
    private GameObject _goBoxCollider = default(GameObject);
    private CircleCollider2D _circleCol = null;
    #endregion

    #region Callbacks

    public UnitColliderBox()
    {
    }
    public void Init(Unit owner, int layer)
    {
        _owner = owner;
        SetLayer(layer);
    }
    public void SetLayer(int layer)
    {
        if (null == _goBoxCollider)
            return;

        _goBoxCollider.ChangeLayersRecursively(layer);
    }

    public int GetLayer()
    {
        return (null == _goBoxCollider) ? 0 : _goBoxCollider.gameObject.layer;
    }

    /// <summary>
    /// Null clears both references, so the getters use their fallbacks. Otherwise the object must
    /// have at least one child, because GetChild(0) is read without a check.
    /// </summary>
    public void SetCollider(GameObject collider)
    {
        if(null == collider)
        {
            _circleCol = null;
            _goBoxCollider = null;
            return;
        }

        collider.SetActive(true);
        var boxObject = collider.transform.GetChild(0).gameObject;
        boxObject.tag = "boxcol";

        if (null != _owner)
            collider.ChangeLayersRecursively(_owner.gameObject.layer);
        
        _circleCol = collider.GetComponentInChildren<CircleCollider2D>();
        _goBoxCollider = collider;
    }

    public void SetColliderActive(bool active)
    {
        if (_goBoxCollider == null)
            return;

        _goBoxCollider.SetActive(active);
    }

    /// <summary>
    /// Adds the collider offset to the world position as is, without the facing flip or scaling
    /// that OnDrawGizmos applies.
    /// </summary>
    public Vector3 GetBoxPosition()
    {
        if (null == _circleCol)
            return _owner._Position;            

        return (_circleCol.transform.position + new Vector3(_circleCol.offset.x, _circleCol.offset.y));
    }
    /// <summary>
    /// Returns the raw component radius, not scaled by either transform.
    /// </summary>
    public float GetColliderRadius()
    {
        if (_circleCol == null)
            return 0.0f;

        return _circleCol.radius;
    }
    private bool IsBoxColliderTag(Collision2D coll)
    {
        return coll.collider.gameObject.CompareTag("boxcol");
    }

    public void OnDrawGizmos()
    {
        if (null == _circleCol)
            return;        

        if(!_circleCol.transform.parent.gameObject.activeSelf)
            return;

        // Mirrors the offset's x by facing, so offset (0.5, 1) on a unit facing left becomes
        // (-0.5, 1). The radius is scaled by the product of the unit's and the skeleton's x
        // scales, so one negative scale makes it negative.
        var direction = _owner._IsTowardRight ? 1 : -1;
        var offsetX = direction * _circleCol.offset.x;
        var pos = _circleCol.transform.position + new Vector3(offsetX, _circleCol.offset.y);
        var radius = _circleCol.radius * (_owner._Transform.localScale.x * _owner._AniControl._currentSkeletonAni.transform.localScale.x);
    }
    #endregion
}
