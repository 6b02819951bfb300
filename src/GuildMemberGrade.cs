/*
 * Shows the grade object whose _grade matches and hides the rest, then writes the grade's text
 * from the Guild_Member_Position table into each label in _gradeText when that list is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildMemberGrade : MonoBehaviour
{
    [Serializable]
    public struct MemberGrade
    {
        public eGuildMemberGrade _grade;

        public GameObject _gameobject;
    }

    public List<MemberGrade> _memberGrade;

    public List<UILabel> _gradeText;

    public void Set(eGuildMemberGrade grade)
    {
        foreach (MemberGrade item in _memberGrade)
        {
            item._gameobject.SetActive(item._grade == grade);
        }
        if (_gradeText != null)
        {
            string text = GameData.GetTable<DataTable.Guild_Member_Position>().GetGradeText(grade);
            _gradeText.ForEach(delegate(UILabel o)
            {
                o.text = text;
            });
        }
    }
}
