/*
 * Holds the state of a burst of repeated shots started from a first Projectile: its position,
 * direction and velocity, the delay, the number of shots left, and a list of units already hit.
 * The constructor gives that list to the attack operation, so every shot using that operation
 * shares it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileContinueShot
{
    public Projectile _firstShot { get; set; }
    public Vector3 _firstShotPos { get; set; }

    private Projectile lastShot;
    public Projectile _lastShot {
        get { return lastShot; }        
        set {
            lastShot = value;
            // Also records the shot's current world position. The assigned value must not be null,
            // since its transform is read.
            _lastShotPos = value.transform.position;
        }
    }
    public Vector3 _lastShotPos{ get; set; }

    public AttackOperation _attackOP;
    public System.Action<Actor> _cshotCallback;

    public Vector2 _velocity { get; set; }

    public float _cShotDelay;
    public int _cShotCount;
    public int _resourceIndex;
    public float _direction;

    public List<Actor> _unionColliedUnits;

    public DataForm.Projectile GetData()
    {
        return _firstShot.GetData();
    }

    public ProjectileContinueShot(Projectile projectile, AttackOperation attackOP, System.Action<Actor> callback,
                float delay, int count, int resourceIndex)
    {
        _firstShot = projectile;
        _firstShotPos = _firstShot.transform.position;
        _lastShot = projectile;
        _attackOP = attackOP;
        _cshotCallback = callback;
        _cShotDelay = delay;
        // The count includes the first shot, so for example a count of 5 leaves 4 shots still to
        // fire.
        _cShotCount = count - 1; //first shot 포함되어있다.
        _resourceIndex = resourceIndex;
        _direction = projectile.GetDirection();
        _velocity = projectile.GetVelocity();
        _unionColliedUnits = new List<Actor>();
        _attackOP.SetUnionList(_unionColliedUnits);
    }
}
