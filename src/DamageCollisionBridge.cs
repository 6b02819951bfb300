/*
 * Ties a 2D box collider to an Actor so that damage triggers can look up whom they touched; Awake
 * forces the collider into trigger mode.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class DamageCollisionBridge : MonoBehaviour
{
    [SerializeField]
    private Actor _actor;

    private BoxCollider2D _collider;

    public void SetTarget(Actor actor)
    {
        _actor = actor;
    }

    public Actor GetActor()
    {
        return _actor;
    }

    public Unit GetUnit()
    {
        // Null when no actor is set or the actor is not a Unit.
        var unit = GetActor() as Unit;

        return unit;
    }

    void Awake()
    {
        _collider = GetComponent<BoxCollider2D>();
        _collider.isTrigger = true;
    }
}
