namespace SDKModel
{
    /// <summary>
    /// The SDK modules' name for the platform's goods.
    /// </summary>
    public class Goods : WellaTra.Goods
    {
        public Goods(string goodsName, int goodsNumber, string goodsId, string goodsRegisterId, double goodsPrice, int type)
            : base(goodsName, goodsNumber, goodsId, goodsRegisterId, goodsPrice, type)
        {
        }
    }
}
