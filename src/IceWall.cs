/*
 * Monster that registers an IceWallStateDead for its dead state.
 */
using UnityEngine;

public class IceWall : Monster 
{
    protected override void AddCommonStates()
    {
        base.AddCommonStates();
        this.AddState(new IceWallStateDead(this, eUnitStateType.dead));
    }
}
