/*
 * Manages a left and a right wall with no renderer. CreateBlocks builds both inactive and parked
 * at an unused position, and SetActiveAndPositon places and shows one of them. DisableBlocks parks
 * both again, and SwapPosition keeps the left wall on the left. CreateBlocks must run first,
 * because the other methods index into the array it fills.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 몬스터 전용
/// </summary>
public class BlockControl
{
	private GameObject[] _blocks = new GameObject[(int)EnumBlockType.max];

	public void CreateBlocks()
	{
		for (int i = 0; i < (int)EnumBlockType.max; i++)
		{
			GameObject blockInstance = new GameObject(string.Format("wall_{0}", i));
            
			blockInstance.layer = 8;
			blockInstance.transform.position = ConstValues.Game.Normal._unuseWallPosition;

			var platformEffector = blockInstance.AddComponent<PlatformEffector2D>();

			blockInstance.tag = ConstValues.Tags._wall;

			float angle = 90f;
			// The left wall is rotated -90 degrees around z and the right wall +90, so their
			// effector colliders face opposite ways.
			blockInstance.transform.eulerAngles = new Vector3(0f, 0f, i == (int)EnumBlockType.left ? -angle : angle);

			blockInstance.SetActive(false);

			var boxCollider = blockInstance.AddComponent<BoxCollider2D>();
			boxCollider.size = ConstValues.Game.Normal._blockWallSize;
			// usedByEffector hands the collider to the PlatformEffector2D added above, which makes
			// it a one-way surface.
			boxCollider.usedByEffector = true;

			this._blocks[i] = blockInstance;
		}
	}

	public void DisableBlocks()
	{
		for (int i = 0; i < (int)EnumBlockType.max; i++)
		{
			this._blocks[i].transform.position = ConstValues.Game.Normal._unuseWallPosition;
			this._blocks[i].SetActive(false);
		}
	}

	public void SetActiveAndPositon(int index, Vector3 pos)
	{
		this._blocks[index].transform.position = pos;
		this._blocks[index].SetActive(true);
	}

	public void SwapPosition()
	{
		var leftBlock = _blocks[(int)EnumBlockType.left];
		var rightBlock = _blocks[(int)EnumBlockType.right];

		var lPos = leftBlock.transform.position;
		var rPos = rightBlock.transform.position;
		// With left at x = 10 and right at x = -5, the whole positions are exchanged: left ends at
		// -5 and right at 10.
		if (lPos.x > rightBlock.transform.position.x)
		{
			var tempPos = leftBlock.transform.position;
			leftBlock.transform.position = rPos;
			rightBlock.transform.position = tempPos;
		}
	}

	/// <summary>
	/// Returns the internal array itself, so changes made by the caller affect this object.
	/// </summary>
	public GameObject[] GetBlocks()
	{
		return _blocks;
	}

	public int GetBlockCount()
	{
		return _blocks.Length;
	}

	private enum EnumBlockType
	{
		left = 0,
		right,
		max
	}
}
