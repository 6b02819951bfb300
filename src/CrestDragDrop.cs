/*
 * Dropping a dragged crest on any target fires that crest's click handler and destroys the dragged
 * object, then runs the base release.
 */
using UnityEngine;

public class CrestDragDrop : UIDragDropItem
{
    public GameObject prefab;

    protected override void OnDragDropRelease(GameObject target)
    {
        if (target != null)
        {
            var _item = gameObject.GetComponent<CrestModel>();
            _item.OnClick();

            NGUITools.Destroy(gameObject);
        }
        base.OnDragDropRelease(target);
    }
}
