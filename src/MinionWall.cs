/*
 * Solid wall on layer 24 that stops only units whose AmIMobaGroup is true. On the first contact
 * with any other collider, including one without a Unit, physics ignores that pair from then on.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class MinionWall : MonoBehaviour
{    
    private BoxCollider2D _collider;

    void Awake()
    {
        _collider = this.GetComponent<BoxCollider2D>();
        _collider.isTrigger = false;
        gameObject.layer = 24;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.IsTarget(coll.collider) == false)
        {
            Physics2D.IgnoreCollision (_collider, coll.collider);
        }
    }

    private bool IsTarget(Collider2D coll)
    {
        Unit unit = coll.gameObject.GetComponent <Unit>();
        if (unit == null)
        {
            return false;
        }

        return unit.AmIMobaGroup();
    }
}
