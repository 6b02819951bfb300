/*
 * Loads the underdungeon time reset rows and finds the row for a team level. Set reloads on each
 * call.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;

namespace DataTable
{
    public class Underdungeon_Time_Initialize : IDataTable
    {
        List<Model.Underdungeon_Time_initialize> _data = new List<Underdungeon_Time_initialize>();


        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var loader = new ZeroFormatterLoader<Underdungeon_Time_initialize, Underdungeon_Time_initializeList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_Time_Initialize.ToString());
        }

        /// <summary>
        /// Matches Teamlevel exactly, so a level without its own row finds nothing rather than a
        /// nearby row.
        /// </summary>
        public Underdungeon_Time_initialize GetTable(int teamLV)
        {
            return _data.Find(obj => obj.Teamlevel == teamLV);
        }

    }


    
}
