/*
 * Plain record for an indexed event link entry with a number, an address string and a version.
 */
namespace DataForm
{
	public class GachaEventUrlInfo
	{
		public int Event_Url_Idx;

		public int Event_Url_Number;

		public string Event_Url_Address;

		public int Event_Url_Version;
	}
}
