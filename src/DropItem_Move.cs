/*
 * Sideways drift that runs alongside the rise and fall. It moves the item diagonally, by the same
 * speed on both axes, and bounces off ground that a horizontal line cast hits.
 */
using UnityEngine;

public class DropItem_Move : DropItem_State
{
	private float _moveSpeed;
	
	void Update()
	{
		UpdateState();
	}
	
	protected bool isGroundCheck()
	{
		Vector2 rayStart = new Vector2( this.transform.position.x, this.transform.position.y );
		Vector2 rayEnd = rayStart;
		rayEnd.x += Mathf.Clamp( _moveSpeed, -1, 2 );
		
		Debug.DrawRay( rayStart, rayStart - rayEnd, Color.red );
		
		RaycastHit2D rayCast = Physics2D.Linecast( rayStart, rayEnd, StaticFunction.GameUtils.GetGroundLayerMask() ); 
		
		return rayCast.collider != null;
	}
	
	protected override void OnExcute()
	{
		base.OnExcute();
		
		if( Time.deltaTime == 0f )
			return;
		
		float moveY = _moveSpeed * Time.deltaTime;
		float moveX = _moveSpeed * Time.deltaTime;
		
		// Hitting ground reverses and damps the speed, so 0.5 becomes -0.3. The step already
		// computed for this frame still uses the old speed.
		if( isGroundCheck() )
			_moveSpeed *= -.6f; 
		
		this.transform.position = new Vector3( this.transform.position.x + moveX, this.transform.position.y + moveY, this.transform.position.z );
	}
	
	public override void ActiveState()
	{
		base.ActiveState();
		_moveSpeed = Random.Range( -1f, 0.5f );
	}
}
