/*
 * Exposes the model's dungeon row type under the DataForm namespace without adding any members.
 */
namespace DataForm
{
	public class Hero_Dungeon_Base : Model.Hero_Dungeon_Base
	{
	}
}
