/*
 * Grid tab that shows the localized name of a member grade, and hides its content when set
 * disabled.
 */
using DataTable;
using UnityEngine;

public class GuildMgtChangePermissionTabModel : MonoBehaviour
{
	public eGuildMemberGrade _grade;
	public UILabel _label;
	public GameObject _offset;

	public void Set(eGuildMemberGrade grade)
	{
		Guild_Member_Position table = GameData.GetTable<Guild_Member_Position>();
		this._label.text = table.GetGradeText(grade);
		this._offset.SetActive(true);
	}

	public void SetDisable()
	{
		this._offset.SetActive(false);
	}
}
