/*
 * Pairs an item index with an integer effect value; the class has no behavior.
 */
namespace DataForm
{
	public class Gacha_Item_Result_Effect
	{
		public int Item_Idx;

		public int Effect_Value;
	}
}
