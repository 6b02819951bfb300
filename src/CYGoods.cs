/*
 * Plain data holder for one purchasable item; Obsolete with error set to true makes any use of the
 * type a compile error.
 */
using System;

[Obsolete("This class is obsolete", true)]
public class CYGoods
{
    public string goods_id { get; set; }
    public double goods_price { get; set; }
    public string goods_register_id { get; set; }
    public string goods_number { get; set; }
    public string goods_icon { get; set; }
    public string goods_name { get; set; }
    public string goods_describe { get; set; }
    public int type { get; set; }
}
