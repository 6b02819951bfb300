/*
 * Contract for receivers of effect events: push, move, camera zoom and shake by index, stop, last
 * attack, weapon animation, collider layer setup, shooting or spawning field objects from an
 * AttackOperation, flipping and jump holding.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public interface IEffectEvent
{
    void OnLastAttack();
    UniqueEffector _Effector { get; }
    void OnPushStart(int index);
    void OnMoveStart(int index);
    void OnStop();
    void OnCameraZoom(int index);
    void OnCameraShake(int index);
    void OnWeaponPlayAnimation();
    void SetupColliderLayer(eUnitCollideThroughState collide);
    void OnShoot(AttackOperation attackOP);
    List<GameObject> SpawnFieldObject(AttackOperation attackOP);
    void OnFlip();
    void OnJumpHolding(bool flag);
}
