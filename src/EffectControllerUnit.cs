/*
 * Moves a 2D rigidbody from animation-vector events and answers the unit-physics and effect-event
 * interfaces with fixed values or empty bodies. Init must run before the first FixedUpdate,
 * because it creates the UnitPhysics that FixedUpdate steps and adds the Rigidbody2D that every
 * velocity call uses. SetAniVector supplies the vectors. OnMoveStart sets a velocity that Update
 * reapplies every frame until OnPushStart or OnStop, while OnPushStart sets a velocity once and
 * leaves it to physics.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Share.Standard.NGame.NLogic.NGroup;

public class EffectControllerUnit : Actor, IUnitPhysics, IEffectEvent {
	private UnitPhysics _physics;
	private Rigidbody2D _rigidbody;
	private UnitAnimationVector _anivector;
	private bool _useAniVectorMove;
	private Vector2 _aniMoveVector;

	public void Init() {
		_physics = new UnitPhysics();
		_physics.Init(this, true);
		_physics.SetupPhysics(eUnitRole.dealer);
		InitRigidbody();
	}

	public void SetAniVector(UnitAnimationVector anivector) {
		_anivector = anivector;
	}


	public void OnPlayStart() {
		// Each playback starts from the world origin.
		transform.position = Vector3.zero;
	}

	public void OnPlayStop() {

	}

// ----------------------------------------------------------------------------

// ----------------------------------------------------------------------------

	// Update is called once per frame
	void Update() {
		// Without a vector source, no forced move is applied.
		if (null == _anivector) {
			return;
		}

		UpdateForceMove();
	}

	void FixedUpdate() {
		_physics.UpdatePhysics(Time.fixedDeltaTime);
	}

	#region Force Move

	private void UpdateForceMove() {

		// The velocity is reapplied each frame so that a move holds even if physics changes it
		// between frames.
		if (_useAniVectorMove) {
			SetVelocity(_aniMoveVector);
		}
	}

	#endregion

// ----------------------------------------------------------------------------

	#region Rigidbody

	private void InitRigidbody() {
		_rigidbody = gameObject.AddComponent<Rigidbody2D>();
		// Interpolation smooths rendering between physics steps and continuous detection is meant
		// for fast motion. A gravity scale of zero means vertical motion comes only from
		// velocities set in code.
		_rigidbody.interpolation = RigidbodyInterpolation2D.Interpolate;
		_rigidbody.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		_rigidbody.gravityScale = 0f;
		_rigidbody.freezeRotation = true;
	}

	#endregion

	#region AnimationGrammar

	public void OnPushStart(int index) {
		Vector3 vector = _anivector.GetAniVector(UnitAnimationVector.eAniMoveType.push, index);
		SetVelocity(vector.x, vector.y);
		// A push sets the velocity once; turning off the per-frame reapply lets physics change it
		// afterwards.
		_useAniVectorMove = false;
	}

	public void OnMoveStart(int index) {
		Vector3 vector = _anivector.GetAniVector(UnitAnimationVector.eAniMoveType.move, index);
		// Only x and y are kept, and index selects the vector within the move set.
		_aniMoveVector = new Vector2(vector.x, vector.y);
		SetVelocity(_aniMoveVector);
		_useAniVectorMove = true;
	}

	public void OnStop() {		
		SetVelocity(Vector2.zero);

		_useAniVectorMove = false;
	}


	public void OnLastAttack() {

	}

	public UniqueEffector _Effector {
		get {
			return null;
		}
	}

	public void OnCameraZoom(int index) {

	}

	public void OnWeaponPlayAnimation() {

	}

	public void OnShoot(AttackOperation attackOP) {

	}

	public List<GameObject> SpawnFieldObject(AttackOperation attackOP) {
		return null;
	}

	public void OnFlip() {

	}


	public void OnPlatformEnter(GameObject obj) {

	}

	public void OnPlatformExit() {

	}

	#endregion

// ----------------------------------------------------------------------------

	public UnitState GetCurrentState() {
		return null;
	}


	#region IUnitPhysics Members
	public override void SetupCollideLayerToJump() {
		
	}
	
	public override float GetMoveSpeed()
	{
		// Fixed speed reported to callers.
		return 100f;	
	}
	
	public bool SetReserveState(eUnitStateType type, bool force = false, bool endAni = false, object param = null)
	{
		return false;
	}

	public Vector2 GetDirVector() {
		// The unit always faces right, and GetBackDirVector returns the opposite direction.
		return Vector2.right;
	}

	public Vector2 GetBackDirVector() {
		return Vector2.left;
	}

	public override Rigidbody2D GetRigidbody() {
		return _rigidbody;
	}

	public Vector2 GetVelocity() {
		return GetRigidbody().velocity;
	}

	public void SetVelocity(Vector2 vel, bool reserved = false) {
		SetVelocity(vel.x, vel.y, reserved);
	}

	/// <summary>
	/// Writes both components of the rigidbody velocity.
	/// </summary>
	public void SetVelocity(float x, float y, bool reserved = false) {
		Vector2 vec = GetRigidbody().velocity;
		vec.x = x;
		vec.y = y;
		GetRigidbody().velocity = vec;
	}
	
	public float GetJumpMass()
	{
		return 1f;
	}
	
	public float GetJumpPercent()
	{
		return ConstValues.Game.Physics._jumpPer;
	}
	
	public float GetDoubleJumpPercent()
	{
		return ConstValues.Game.Physics._doubleJumpPer;
	}

	public float GetGravity() {
		return 24f;
	}

	public void SetColliderActive(bool value) {

	}

	public void SetShadowActive(bool value) {

	}

	public void SetTrigger(bool value) {

	}

	public GameObject GetGameObject() {
		return gameObject;
	}

	public E_Team.Enum GetUnitTeamColor() {
		// Fixed team answers: the colour is Black and the team type is both.
		return E_Team.Enum.Black;
	}

	public eTeamType GetUnitTeamType() {
		return eTeamType.both;
	}

	public void StopColliderAll(bool freezeAll = false) {

	}
	#endregion

}
