/*
 * Prop whose trigger entry is deliberately empty, so it never starts the repeating trigger.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class Sanctum : Prop
	{
		protected override void OnTriggerEnter2D(Collider2D other)
		{
		}
	}
}
