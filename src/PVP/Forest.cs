/*
 * Bush area that tracks player units moving through its 2D trigger. Entering adds a forest
 * condition with _enterForestID and leaving clears it. When the unit's _UID equals _uID, the
 * sprites turn half transparent and the Enter_Forest_Me condition is used instead of Enter_Forest.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class Forest : MonoObject
	{
		public int _uID;
		public int _enterForestID;
		List<SpriteRenderer> _sprites = new List<SpriteRenderer>();

		private void Awake()
		{
			// Without the includeInactive flag, renderers on inactive children are not collected,
			// so they never change alpha.
			SpriteRenderer[] renderers = _Transform.GetComponentsInChildren<SpriteRenderer>();
			_sprites.AddRange(renderers);
		}

		void OnTriggerEnter2D(Collider2D other)
		{
			if (!Common.Tags.IsPlayerTag(other))
				return;

			// A player collider with no NetworkObject above it yields null, which AddConditon and
			// ClearCondition ignore.
			NetworkObject obj = other.GetComponentInParent<NetworkObject>();

			AddConditon(obj);
		}

		void OnTriggerExit2D(Collider2D other)
		{
			if (!Common.Tags.IsPlayerTag(other))
				return;

			NetworkObject obj = other.GetComponentInParent<NetworkObject>();

			ClearCondition(obj);
		}

		void SetAlpha(float alpha)
		{
			foreach (SpriteRenderer sprite in _sprites)
			{
				// Color is a struct, so the modified copy must be assigned back for the change to
				// take effect.
				Color temp = sprite.color;
				temp.a = alpha;
				sprite.color = temp;
			}
		}

		public void AddConditon(NetworkObject obj)
		{
			if (null == obj)
				return;

			if (obj._UID == _uID)
			{
				SetAlpha(0.5f);
				obj._Unit.AddCondition(eUnitCondition.Enter_Forest_Me, _enterForestID);
				return;
			}
			obj._Unit.AddCondition(eUnitCondition.Enter_Forest, _enterForestID);			
		}

		public void ClearCondition(NetworkObject obj)
		{
			if (null == obj)
				return;

			if (obj._UID == _uID)
			{
				SetAlpha(1f);
				obj._Unit.ClearCondition(eUnitCondition.Enter_Forest_Me);
				return;				
			}
			obj._Unit.ClearCondition(eUnitCondition.Enter_Forest);
		}
	}
}
