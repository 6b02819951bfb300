/*
 * Holds the VIP reward list from the server and decides whether any reward is still unclaimed.
 * Both the info and buy responses go through SetVipRewardInfo, which refreshes the member info
 * before replacing the list.
 */
using UnityEngine;

namespace QueryForm
{
    public class VIP
    {
        public System.Collections.Generic.List<PacketModel.VipRewardInfo> _VipRewardInfo = new System.Collections.Generic.List<PacketModel.VipRewardInfo>();

        public VIP()
        {

        }

        public void SetVipRewardInfo(string data)
        {
            Parser.SetupData(data);

            // 다이아 정보 갱신.
            QueryData._HeroInfo.UpdateMemberInfo();

            // The list is replaced, not merged.
            _VipRewardInfo = Parser.GetVipRewardInfo();
        }

        public void SetVipRewardBuy(string data)
        {
            SetVipRewardInfo(data);
        }

        public void SetVipReward(System.Collections.Generic.List<PacketModel.VipRewardInfo> info)
        {
            _VipRewardInfo = info;
        }

        // vip 보상 수령.
        public bool IsExistReward()
        {
            int vipLevel = QueryData._HeroInfo.GetVipLevel();
            if (vipLevel == 0)
            {
                return false;
            }

            // Reads the list through QueryData._Vip, not through this instance. An entry counts
            // when arrive_reward is 0 and its level lies from 1 up to the current VIP level, so at
            // level 3 an unclaimed level-4 entry does not count.
            var rewardInfo = QueryData._Vip._VipRewardInfo.Find(o => o.arrive_reward == 0 && o.vip_level <= QueryData._HeroInfo.GetVipLevel() && o.vip_level > 0);
            return rewardInfo != null ? true : false;
        }
    }
}
