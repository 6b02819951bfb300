/*
 * Fills one row of the scramble ranking grid from a GuildScrambleGetRank: name, rank badge, hero
 * face animation, and total gained with a gold or jam icon. Each fill draws a new unique key and
 * returns it to the grid.
 */
using DataTable;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class GuildBnousScrambleRankingModel : UIGridBaseItem
{
    public GuildBnousRankingNumberModel _rankingNumber;
    public GameObject _faceAniOffset;
    public UILabel _name;
    public GameObject _rewardTypeGold;
    public GameObject _rewardTypeJam;
    public UILabel _rewardValue;

    private UIFaceAniManager _faceAnimanager = new UIFaceAniManager();
    public long _uniqueKey { get; set; }

    public override long SetBaseGridData(object data)
    {
        base.SetBaseGridData(data);
        return SetData(data as GuildScrambleGetRank);
    }

    public long SetData(GuildScrambleGetRank info)
    {
        _uniqueKey = BLUtils.GetUniqueIndex();
        _name.text = info.nickname;
        _rankingNumber.Setup(info.rank);

        _faceAnimanager.Setup(_faceAniOffset, (eUnitName)info.delegate_hero_idx);
        _rewardValue.text = BLUtils.SetCommaString(info.total_value);
        // Types other than gold and jam show neither icon.
        _rewardTypeGold.SetActive(info.item_type_idx == (int)eItem_Type_Idx.Gold_Free);
        _rewardTypeJam.SetActive(info.item_type_idx == (int)eItem_Type_Idx.Cash_Jam);

        return _uniqueKey;
    }
}
