/*
 * Holds one shop item's name, count, ids and price, all fixed at construction, for the platform
 * SDK's pay call to read through the get methods. Only the push info can change afterwards,
 * through setPushInfo.
 */
namespace WellaTra
{
    /// <summary>
    /// A shop item as the platform SDK's pay call takes it.
    /// </summary>
    public class Goods
    {
        string _goodsName;
        int _goodsNumber;
        string _goodsId;
        string _goodsRegisterId;
        double _goodsPrice;
        /// <summary>
        /// Icon and description have no setter and no constructor argument, so they always read as
        /// empty strings.
        /// </summary>
        string _goodsIcon = string.Empty;
        string _goodsDescribe = string.Empty;
        string _pushInfo = string.Empty;
        int _type;

        public Goods(string goodsName, int goodsNumber, string goodsId, string goodsRegisterId, double goodsPrice)
        {
            _goodsName = goodsName;
            _goodsNumber = goodsNumber;
            _goodsId = goodsId;
            _goodsRegisterId = goodsRegisterId;
            _goodsPrice = goodsPrice;
        }

        /// <summary>
        /// Chains to the five-argument constructor, then sets the type. Items made with the other
        /// constructor keep type 0.
        /// </summary>
        public Goods(string goodsName, int goodsNumber, string goodsId, string goodsRegisterId, double goodsPrice, int type)
            : this(goodsName, goodsNumber, goodsId, goodsRegisterId, goodsPrice)
        {
            _type = type;
        }

        public string getGoodsName() { return _goodsName; }
        public int getGoodsNumber() { return _goodsNumber; }
        public string getGoodsId() { return _goodsId; }
        public string getGoodsRegisterId() { return _goodsRegisterId; }
        public double getGoodsPrice() { return _goodsPrice; }
        public string getGoodsIcon() { return _goodsIcon; }
        public string getGoodsDescribe() { return _goodsDescribe; }
        public string getPushInfo() { return _pushInfo; }
        public void setPushInfo(string pushInfo) { _pushInfo = pushInfo; }
        public int getType() { return _type; }
    }

    /// <summary>
    /// Result callback that receives its result as one string, named jsonParam.
    /// </summary>
    public delegate void OnResultCallback(string jsonParam);
}
