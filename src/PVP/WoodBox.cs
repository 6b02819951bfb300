/*
 * Prop backed by a FieldObject.WoodenBox. Init and SetUp are forwarded to it, EndAction kills it
 * instead of hiding it, and trigger entry does nothing.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class WoodBox : Prop
	{
		FieldObject.WoodenBox _woodenBox;

		void Awake()
		{
			_woodenBox = GetComponent<FieldObject.WoodenBox>();
		}

		public override void Init()
		{
			_woodenBox.Init(_woodenBox, _Transform.parent);
		}

		public override void SetUp()
		{
			_woodenBox.Setup();
		}

		protected override void OnTriggerEnter2D(Collider2D other)
		{
		}

		public override void EndAction()
		{
			_woodenBox.Dead();
		}
	}
}
