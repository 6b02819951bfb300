/*
 * Maps a guild member grade to its position row, then answers permission checks and grade labels
 * from that row. The public HavePermission grants AllAllow at once. Otherwise it finds the row
 * whose Permission_Idx equals the grade's integer value and passes it to the private overload,
 * which reads the one flag column for the permission type. Set loads the list only while it is
 * empty, so Reset clears it first.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Member_Position : IDataTable
    {
        private List<global::Model.Guild_Member_Position> _data = new List<global::Model.Guild_Member_Position>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Member_Position, global::Model.Guild_Member_PositionList> loder = new ZeroFormatterLoader<global::Model.Guild_Member_Position, global::Model.Guild_Member_PositionList>();


            _data = loder.Deserialize(eTableDataName.Guild_Member_Position.ToString());
        }

        public bool HavePermission(eGuildPermissionType type, eGuildMemberGrade grade)
        {
            // AllAllow is granted without reading the table, so it succeeds even for a grade that
            // has no row.
            if (type == eGuildPermissionType.AllAllow) return true;
            // This is null when no row's Permission_Idx equals the grade value, and the private
            // overload reads fields from it.
            var Permission = GetPermission(grade);
            return HavePermission(type, Permission);
        }

        public string GetGradeText(eGuildMemberGrade grade)
        {
            var Permission = GetPermission(grade);
            // Position_String is a key that DataString turns into the shown text.
            return DataString.GetUIString(Permission.Position_String);
        }

        public List<global::Model.Guild_Member_Position> GetDataList()
        {
            return _data;
        }

        private global::Model.Guild_Member_Position GetPermission(eGuildMemberGrade grade)
        {
            // The enum-to-int cast ties grade values to Permission_Idx, so changing a grade's
            // numeric value changes which row is found.
            return _data.Find(o => o.Permission_Idx == (int)grade);
        }

        private bool HavePermission(eGuildPermissionType type, global::Model.Guild_Member_Position permission)
        {
            // A flag counts as granted only when it is exactly 1; a 0, 2 or any other value counts
            // as denied.
            int _checkValue = 1;
            switch (type)
            {
                case eGuildPermissionType.Emblem:
                    return permission.Emblem == _checkValue;
                case eGuildPermissionType.Public:
                    return permission.Public == _checkValue;
                case eGuildPermissionType.Intro:
                    return permission.Intro == _checkValue;
                case eGuildPermissionType.Notice:
                    return permission.Notice == _checkValue;
                case eGuildPermissionType.Invite:
                    return permission.Invite == _checkValue;
                case eGuildPermissionType.Exile:
                    return permission.Exile == _checkValue;
                case eGuildPermissionType.approval:
                    return permission.approval == _checkValue;
                case eGuildPermissionType.Appointment:
                    return permission.Appointment == _checkValue;
                case eGuildPermissionType.Handover:
                    return permission.Handover == _checkValue;
                case eGuildPermissionType.Dissolution:
                    return permission.Dissolution == _checkValue;
                case eGuildPermissionType.Limit:
                    return permission.Limit == _checkValue;
                case eGuildPermissionType.Contribution_Stamina_Max:
                    return permission.Contribution_Stamina_Max == _checkValue;
                // Any permission type without a case here is denied, including AllAllow if it ever
                // reaches this overload.
                default:
                    return false;
            }
        }
    }
}
