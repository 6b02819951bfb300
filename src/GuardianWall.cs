/*
 * Wall attached to an owner actor that blocks or passes units by team. Init activates it, puts it
 * on layer 24, freezes the owner's X position, resets the local transform, and takes or creates a
 * BoxCollider2D that becomes a trigger when enemy units may pass. On collision the owner is frozen
 * completely if the other collider is on layer 8 and the wall has a parent. Any collider the pass
 * rules let through is ignored from then on.
 */
using UnityEngine;

public class GuardianWall : MonoObject
{
    private Actor _owner;
    private BoxCollider2D _colliderBox;

    [SerializeField]
    private bool _passEnemyUnit    = false;
    [SerializeField]
    private bool _passEnemyProjectile = true;

    public bool IsPassEnemyUnit()
    {
        return _passEnemyUnit;
    }
    public bool IsPassEnemyProejctile()
    {
        return _passEnemyProjectile;
    }

    public void Init(Actor owner)
    {
        this.gameObject.SetActive(true);

        // Layer 설정
        this.SetupLayer();
        // Rigidbody 설정
        this.SetupRigidbody(owner);

        _LocalPosition = Vector3.zero;
        _LocalScale = Vector3.one;

        _colliderBox = this.GetColliderBox(owner);
        // As a trigger the collider produces no collision callbacks, so OnCollisionEnter2D stops
        // firing for it.
        _colliderBox.isTrigger = this.IsPassEnemyUnit();

        // The owner is set last; until then IsSameTeam treats every team as the same.
        _owner = owner;
    }

    private BoxCollider2D GetColliderBox(Actor owner)
    {
        BoxCollider2D collider = this.gameObject.GetComponent<BoxCollider2D>();
        if (null == collider)
        {
            collider = this.gameObject.AddComponent<BoxCollider2D>();
            collider.size = ConstValues.Game.Normal._pvp_GuardianWallSize;
            // This runs only for a newly added collider and overrides the zero position set in
            // Init, raising it by half its height so its bottom sits at the parent's origin, e.g.
            // height 4 gives y 2.
            this.transform.localPosition = new Vector3(0, collider.size.y * 0.5f);
        }
        return collider;
    }

    public void SetupLayer()
    {
        this.gameObject.layer = 24;
    }
    private void SetupRigidbody(Actor owner)
    {
        Rigidbody2D rigid = owner.GetRigidbody();
        // The bitwise OR keeps the constraints the owner already has.
        rigid.constraints |= RigidbodyConstraints2D.FreezePositionX;
    }

    //S 유닛이 콜라이더이기 때문에 OnTrigger이벤트 불가능.
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.transform.parent != null)
        {
            if (coll.collider.gameObject.layer == 8)
            {
                Rigidbody2D rigid = _owner.GetRigidbody();
                rigid.constraints |= RigidbodyConstraints2D.FreezeAll;
            }
        }


        if (( this.IsIgnoreCollision(coll.collider) == true) )
        {
            // The ignore applies to this collider pair only, after the first contact has already
            // happened.
            Physics2D.IgnoreCollision (_colliderBox, coll.collider);
        }
    }

    private bool IsIgnoreCollision(Collider2D other)
    {
        if (this.IsPassEnemyUnit() == false)
        {
            Unit targetUnit = other.gameObject.GetComponent<Unit>();
            if (null != targetUnit)
            {
                return this.IsSameTeam(targetUnit._UnitTeamColor, targetUnit._UnitTeamType);
            }
        }

        // Reached when enemy units may pass or the collider has no Unit, so in both cases the
        // collider is ignored.
        return true;
    }

    public bool IsSameTeam(Actor actor)
    {
        return IsSameTeam(actor._UnitTeamColor, actor._UnitTeamType);
    }
    public bool IsSameTeam(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum teamColor, eTeamType teamType)
    {
        if (null == _owner)
        {
            return true;
        }
        return this.IsSameTeam(teamColor) || this.IsSameTeam(teamType);
    }
    private bool IsSameTeam(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum teamColor)
    {
        // A non colour never matches, so two units with no team are not counted as allies.
        return (Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.non != teamColor) &&
            (teamColor == _owner._UnitTeamColor);
    }
    private bool IsSameTeam(eTeamType teamType)
    {
        return (eTeamType.non != teamType) &&
            (teamType == _owner._UnitTeamType);
    }
}
