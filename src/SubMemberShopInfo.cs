/*
 * Copies server packet data into plain objects for display. SubMemberShopInfo collects four shop
 * packet shapes into one set of fields. Each SetBase overload fills only the fields its packet
 * has. It never clears the others, so a reused instance keeps values from an earlier call.
 * SubTopRanking copies a ranking entry into a subclass that adds view flags, and it resets the
 * online flag on each copy.
 */
using UnityEngine;

public class SubMemberShopInfo
{
    public int shop_type_idx;
    public int slot_idx;
    public int item_index;
    public int item_count;
    public int money_type;
    public int money_originValue;
    public int money_value;
    public int discount_rate;
    public int item_limit;
    public int sales_left_icon_type;
    public int sales_right_icon_type;
    public int open_guild_level;
    public int item_limit_max;

    public int sell_level_min;
    public int sell_level_max;

    public SubMemberShopInfo() { }

    public void SetBase(PacketModel.MemberShopList info)
    {
        shop_type_idx = info.shop_type_idx;
        slot_idx = info.slot_idx;
        item_index = info.item_index;
        item_count = info.item_count;
        money_type = info.money_type;
        money_originValue = info.original_value;
        money_value = info.money_value;
        discount_rate = info.discount_rate;
        item_limit = info.item_limit;
        item_limit_max = info.item_limit_max;
        sales_left_icon_type = info.sales_left_icon_type;
        sales_right_icon_type = info.sales_right_icon_type;
    }

    public void SetBase(PacketModel.MemberGuildShopList info)
    {
        // The guild packet has no shop type field, so every guild entry gets this fixed value.
        shop_type_idx = 32;
        slot_idx = info.slot_idx;
        item_index = info.item_index;
        item_count = info.item_count;
        money_type = info.money_type;
        // The guild packet has no original price, so the pre-discount value is forced to 0.
        money_originValue = 0;
        money_value = info.money_value;
        discount_rate = info.discount_rate;
        item_limit = info.item_limit;
        item_limit_max = info.item_limit_max;
        sales_left_icon_type = info.sales_left_icon_type;
        sales_right_icon_type = info.sales_right_icon_type;
        // Only the guild overload sets this field.
        open_guild_level = info.open_guild_level;
    }

    public void SetBase(PacketModel.MemberPackageShopList info)
    {
        shop_type_idx = info.shop_type_idx;
        slot_idx = info.slot_idx;
        item_index = info.item_index;
        item_count = info.item_count;
        money_type = info.money_type;
        money_originValue = info.original_value;
        money_value = info.money_value;
        discount_rate = info.discount_rate;
        item_limit = info.item_limit;
        item_limit_max = info.item_limit_max;
        sales_left_icon_type = info.sales_left_icon_type;
        sales_right_icon_type = info.sales_right_icon_type;
        // Only the package overload sets the level range, which is copied as sent.
        sell_level_min = info.sell_level_min;
        sell_level_max = info.sell_level_max;
    }

    public void SetBase(PacketModel.PackageShopList info)
    {
        // This older packet shape sets just these seven fields. Shop type, discount, limits and
        // the original price keep whatever they held before, which is 0 on a fresh instance.
        slot_idx        = info.Slot_Num;                 // 슬롯위치
        item_index      = info.Sell_Item_Idx;            // 실제 구매 아이템 인덱스.
        item_count      = info.Sell_Item_Value;          // 실제 구매 아이템 개수.
        money_type      = info.Buy_Money_Type_Idx;       // 상품가격 화폐 종류.
        money_value     = info.Sell_Money_Cost;          // 상품가격 화폐 개수.
        sales_left_icon_type    = info.Sales_Left_Icon_Type;     // 좌측 아이콘 타입
        sales_right_icon_type   = info.Sales_Right_Icon_Type;    // 우측 아이콘 타입
    }
}
public class SubTopRanking : PacketModel.TopRanking
{
    public SubTopRanking() { }
    public eBattleModeType _PvPMod { get; set; }
    public bool isRankMode { get; set; }
    public bool _onLine { get; set; }
    public bool _dontshowOnOfflineMark { get; set; }
    /// <summary>
    /// Copies each base ranking field by hand, so a field added to TopRanking later stays at its
    /// default unless it is added here too.
    /// </summary>
    public void SetBase(PacketModel.TopRanking topRank)
    {
        server_idx = topRank.server_idx;
        auth_idx = topRank.auth_idx;
        nickname = topRank.nickname;
        level = topRank.level;
        rank_grade = topRank.rank_grade;
        color_idx = topRank.color_idx;
        emblem_idx = topRank.emblem_idx;
        bg_idx = topRank.bg_idx;
        guild_name = topRank.guild_name;
        ap = topRank.ap;
        bp = topRank.bp;
        rp = topRank.rp;
        rank = topRank.rank;
        delegate_hero_index = topRank.delegate_hero_index;
        hero_star = topRank.hero_star;
        hero_grade = topRank.hero_grade;
        skin_idx = topRank.skin_idx;
        vip_level = topRank.vip_level;


        // Online status is always reset to false. _PvPMod, isRankMode and _dontshowOnOfflineMark
        // keep whatever they held before.
        _onLine = false;
    }
}
