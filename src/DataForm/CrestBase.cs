/*
 * Item header for a crest that carries its table row and fills the inherited item name and
 * explanation from the string table.
 */
namespace DataForm
{
	public class CrestBase : ItemHeader
	{
		public Model.Crest_Base_Table _table = new Model.Crest_Base_Table();

		/// <summary>
		/// Requires _table to be filled first: the explanation key is Crest_Dec_Idx and the name
		/// key is Crest_Idx.
		/// </summary>
		public void SetLocalizeString()
		{
			_Item_Explain = DataString._BaseString.GetString(eStringTableName.String_Crest_Dec, _table.Crest_Dec_Idx);
			_Item_Name = DataString._BaseString.GetString(eStringTableName.String_Crest_Name, _table.Crest_Idx);
		}
	}
}
