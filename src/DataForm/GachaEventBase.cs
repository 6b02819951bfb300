/*
 * Holds two integer settings for a gacha event banner and nothing else.
 */
namespace DataForm
{
	public class GachaEventBase
	{
		public int Exposure_On_Off;

		public int Gacha_Event_Baner_RTime;
	}
}
