/*
 * Holds one shop entry's records; UI_Pop_PackageItem_Shop.Setup reads the price and item from
 * whichever event or packet record is set.
 */
using Model;

public class ShopItemInfo
{
    public PacketModel.ChargeShopList _chargeShopInfo;
    public PacketModel.EventChargeBMList _chargeEventShopInfo;
    public PacketModel.EventChargeBMBuyInfo _chargeEventBuyInfo;
    public PacketModel.EventShopListInfo _eventShopListInfo;
    public Shop_Base_Info _shopInfo;
    public SubMemberShopInfo _shopPacketInfo;
}
