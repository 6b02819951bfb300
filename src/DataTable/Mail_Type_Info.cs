/*
 * Loads mail type rows into a list and returns the first row whose Mail_Type_Idx matches, or null
 * when none does. Set appends without clearing, so Reset, which clears first, is the way to
 * reload.
 */
using System.Collections.Generic;

namespace DataTable
{
    public class Mail_Type_Info : IDataTable
    {
        private List<Model.Mail_Type_Info> _data = new List<Model.Mail_Type_Info>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var tableLoader = new ZeroFormatterLoader<Model.Mail_Type_Info, Model.Mail_Type_InfoList>();
            var list = tableLoader.Deserialize(eTableDataName.Mail_Type_Info.ToString());
            list.ForEach(obj =>
            {
                _data.Add(obj);
            });
        }

        public Model.Mail_Type_Info FindMailType(int typeIndex)
        {
            // With repeated indices the earliest row wins.
            return _data.Find(obj => obj.Mail_Type_Idx == typeIndex);
        }
    }
}
