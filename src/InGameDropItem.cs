/*
 * Shared base for drop items: holds what the motion states read. SetOpenItem does nothing unless a
 * subclass overrides it.
 */
using UnityEngine;

public class InGameDropItem : MonoBehaviour
{
	public Animator	_animator;
	
	public Unit			_player;
	public DropItemStateMgr _stateMgr;
	
	public SpriteRenderer _renderer;
	
	public DropItemType _currentType;
	
	public enum DropItemType
	{
		None = 0,
		Gold,
		Box,
	}
	
	public virtual void SetOpenItem()
	{
		
	}
}
