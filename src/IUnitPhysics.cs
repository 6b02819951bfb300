/*
 * Declares how other code drives a unit's physical body: Rigidbody2D velocity, collider layers and
 * triggers, jump and gravity figures, facing vectors and team. SetVelocity has a vector overload
 * and an x/y overload, each with an optional backupVel flag. SetReserveState returns a bool and
 * takes force, endAni and an untyped param, which default to false, false and null.
 */
using System;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public interface IUnitPhysics
{
    void OnPlatformEnter(GameObject obj);
    void OnPlatformExit();
    UnitState GetCurrentState();
    void SetupColliderLayer(eUnitCollideThroughState collide);
    void SetupCollideLayerDefault();
    void SetupCollideLayerToJump();
    float GetMoveSpeed();
    bool SetReserveState(eUnitStateType type, bool force = false, bool endAni = false, object param = null);
    eUnitCollideThroughState GetUnitColliderThroughType();
    Vector2 GetDirVector();
    Vector2 GetBackDirVector();
    Rigidbody2D GetRigidbody();
    void SetVelocity(Vector2 vel, bool backupVel = false);
    void SetVelocity(float x, float y, bool backupVel = false);
    Vector2 GetVelocity();
    float GetJumpMass();
    void SetColliderActive(bool value);
    void SetShadowActive(bool value);
    void SetTrigger(bool value);
    GameObject GetGameObject();
    E_Team.Enum GetUnitTeamColor();
    eTeamType GetUnitTeamType();
    float GetJumpPercent();
    float GetDoubleJumpPercent();
    float GetGravity();
    void StopColliderAll(bool freezeAll = false);
    bool AmIDisturb();
}
