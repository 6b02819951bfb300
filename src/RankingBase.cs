/*
 * Writes a player's rank, rank percent and score into labels, and maps battle modes to network PVP
 * point types.
 */
using UnityEngine;

public class RankingBase : UIMonoBehaviour
{
    public UILabel _rank;
    public UILabel _rankPersent;
    public UILabel _point;

    public void SetupMyRank(int rank)
    {
        // Rank 0 means unranked and shows the none text instead of a rank string.
        if (rank == 0)
        {
            BLUtils.SetLabelText(_rank, DataString.GetUIString("BHM_UI_Ranking_None"));
            return;
        }
        BLUtils.SetLabelText(_rank, BLUtils.GetRankingString(rank));
    }

    public void SetupMyRankPersent(float rank, float totalRankers)
    {
        BLUtils.SetLabelText(_rankPersent, BLUtils.GetRankPersentString(BLUtils.GetRankPersent(rank, totalRankers)));
    }

    public void SetupMyRankPersent(float totalRankers)
    {
        BLUtils.SetLabelText(_rankPersent, BLUtils.GetRankPersentString(totalRankers));
    }

    public void SetupMyPoint(int point)
    {
        // The comma-formatted point is passed paired with the "<>value<>" key of the localized
        // score text.
        string score = DataString.GetUIString("Pvp_contents_Score", new string[] { "<>value<>", BLUtils.SetCommaString(point) });
        BLUtils.SetLabelText(_point, score);
    }

    public static eNetworkPvpType GetPvpType(eBattleModeType mode)
    {
        // Tag match maps to AP, deathmatch to BP, and every other mode to RP.
        if (mode == eBattleModeType.Arena_TagMatch)
        {
            return eNetworkPvpType.AP;
        }
        else if(mode == eBattleModeType.Arena_DeathMatch)
        {
            return eNetworkPvpType.BP;
        }
        return eNetworkPvpType.RP;
    }

    public static string GetModePoint(eBattleModeType mode)
    {
        // Same mapping as GetPvpType, returned as the enum name.
        if (mode == eBattleModeType.Arena_TagMatch)
        {
            return eNetworkPvpType.AP.ToString();
        }
        else if (mode == eBattleModeType.Arena_DeathMatch)
        {
            return eNetworkPvpType.BP.ToString();
        }
        return eNetworkPvpType.RP.ToString();
    }
}
