using System;

namespace DataForm 
{
	/// <summary>
	/// Serializable row. When Event_Value ties, Reward_Order decides the reward priority.
	/// </summary>
	[Serializable]
	public class Attack_Power_Reward
	{
		public int Rank;                           // 공격력 순위
		public int Event_Value;                     // 획득 공격력
		public int Reward_Order;                     // 보상 순서 ( 공격력 비교시 같은 단계일 경우 보상우선순위 )
		public int Reward_Item_Type_Idx;               // 보상 아이템 종류(골드/젬)
		public int Reward_Item_Idx;                    // 보상 아이템 인덱스
		public int Reward_Item_Count;                  // 보상 아이템 수량
	}

}
