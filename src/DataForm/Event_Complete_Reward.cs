/*
 * Serializable record of one reward step for an event: the event index, name and value, the step
 * order and its reward item.
 */
using System;

namespace DataForm
{
	[Serializable]
	public class Event_Complete_Reward
	{
		public int Event_Idx;

		public string Event_Name;

		public int Event_Value;

		public int Reward_Order;

		public Reward_Item rewardItem;
	}
}
