/*
 * Loads hero image placement rows once, then looks up a row by hero and use type and applies its
 * position and scale to a Transform.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using UnityEngine;

    public class HeroPosition : IDataTable
    {
        private List<Hero_Position> _data = new List<Hero_Position>();

        #region Set - Reset

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Hero_Position, Hero_PositionList> loadData =
                new ZeroFormatterLoader<Hero_Position, Hero_PositionList>();

            // Stores the deserialized list directly instead of copying it row by row.
            _data = loadData.Deserialize(eTableDataName.Hero_Position.ToString());
        }

        #endregion

        public void SetupImagePositionWithScale(Transform trans, eUnitName heroIdx, PositionType useType)
        {
            // Both the hero index and the use type must match, and the first such row is used.
            Model.Hero_Position temp = _data.Find(obj => obj.Hero_Idx == (int)heroIdx && obj.UseTypeIdx == (int)useType);
            // With no matching row, the transform is left exactly as it was.
            if (temp != null)
            {
                trans.localPosition = new Vector3(temp.Hero_Pos_X, temp.Hero_Pos_Y, 0f);
                // The same value scales both X and Y, and Z scale is set to 0.
                trans.localScale = new Vector3(temp.Hero_Scale, temp.Hero_Scale, 0f);
            }
        }
    }

}
