/*
 * Keeps all Hero_Dungeon_Enemy rows in a list loaded once, and returns every row of a monster
 * group on request.
 */
namespace DataTable {
    using System.Collections.Generic;
    using Model;

    public class HeroDungeonEnemy : IDataTable {

        private List<Hero_Dungeon_Enemy> _data = new List<Hero_Dungeon_Enemy>();

        public void Reset() {

            _data.Clear();
            Set();
        }

        public void Set() {

            // Skips loading when rows already exist. Reset clears the list before calling this, so
            // the reload happens.
            if( _data.Count > 0 ) {
                return;
            }

            ZeroFormatterLoader<Hero_Dungeon_Enemy, Hero_Dungeon_EnemyList> loadData =
                new ZeroFormatterLoader<Hero_Dungeon_Enemy, Hero_Dungeon_EnemyList>();

            List<Hero_Dungeon_Enemy> tempList = loadData.Deserialize( eTableDataName.Hero_Dungeon_Enemy.ToString() );

            tempList.ForEach( obj => {
                _data.Add( obj );
            } );
        }

        public List<Hero_Dungeon_Enemy> GetDatas( int index ) {
            // Scans the whole list in load order. The result is a new list, empty when no row has
            // this Monster_Group_Idx.
            return _data.FindAll( obj => obj.Monster_Group_Idx == index );
        }
    }

}
