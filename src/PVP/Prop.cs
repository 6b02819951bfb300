/*
 * Base for networked map objects. Entering the trigger starts a repeating CQ trigger on the local
 * player only, and leaving cancels it.
 */
using Share.Packet.NGame.NLocation.NIdentity;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class Prop : NetworkObject
	{
		public uint _tableID;

		protected float _intervalTime = 1f;
		
		public virtual Vector3 GetSpawnPoint(int index) { return _Position; }

		public virtual void Init() { }

		public virtual void SetUp() { }

		public virtual void EndAction()
		{
			// Default end just hides the object; WoodBox overrides this.
			this.gameObject.SetActive(false);
		}

		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			CheckInvokeRepeatingCQTrigger(other);
		}

		/// <summary>
		/// The optional func filters by team color and defaults to accepting every unit. Other
		/// players' units, and objects without a NetworkPlayer above them, are ignored.
		/// </summary>
		protected virtual void CheckInvokeRepeatingCQTrigger(Collider2D other, System.Func<E_Team.Enum, bool> func = null)
		{
			if (!IsPlayerTag(other))
				return;

			NetworkPlayer obj = other.GetComponentInParent<NetworkPlayer>();
			if (null == obj)
				return;

			var isActive = func != null ? func(obj._Unit._UnitTeamColor) : true;
			if (obj._Unit._isMine)
			{
				if(isActive)
					obj.InvokeCQTrigger(_UID, _intervalTime);
			}
		}

		protected virtual void OnTriggerExit2D(Collider2D other)
		{
			if (!IsPlayerTag(other))
				return;

			NetworkPlayer obj = other.GetComponentInParent<NetworkPlayer>();
			if (IsMine(obj))
				obj.CancelInvokeCQTrigger();
		}

		protected bool IsMine(NetworkPlayer player)
		{
			return (null != player && player._Unit._isMine);
		}

		protected bool IsPlayerTag(Collider2D other)
		{
			return Common.Tags.IsPlayerTag(other);
		}
	}
}
