/*
 * Monster version of UnitCreator. Bundle names come from the Stats table's monster bundle instead
 * of the hero naming. During CreateUnit it records the animation-vector asset name on the
 * UnitInfo. After the unit is built, it creates the monster skill manager and stats.
 */
using DataTypes;
using System.Collections.Generic;

namespace UnitFactory
{
    public class MonsterCreator : UnitCreator
    {
        protected override string GetBundleName(eUnitName unitName)
        {
            return GetBundleNameMonster(unitName);
        }

        protected override void OnCreateUnit(List<AssetInfo> assetInfos, UnitStatus status, UnitInfo unitInfo)
        {
            CreateAniVector(assetInfos, status, unitInfo);            
        }

        protected override void OnPostSetting(Unit unit, UnitStatus status)
        {
            unit.CreateMonsterSkillManagerAndStat();
        }

        public void CreateAniVector(List<AssetInfo> assetInfo, UnitStatus status, UnitInfo unitInfo)
        {
            string bundleName = GetBundleNameMonster(status._unitName);
            // The asset name is the animation-vector prefix, an underscore and the lowercased
            // resource name. For example, resource "slime02" gives "<prefix>_slime02", where the
            // star index picks the skin number.
            string assetName = string.Format("{0}_{1}", ConstValues.ObjectName._nameAnimationVectorObj, GetUnitResName(status._unitName, status._starIndex));

            // The base CreateAniVector only stores the names on unitInfo and adds nothing to
            // assetInfo. The vector is loaded later by name in CreateAndAttachAniVector.
            CreateAniVector(bundleName, assetName, assetInfo, unitInfo);
        }

        private string GetBundleNameMonster(eUnitName unitName)
        {
            return GameData.GetTable<DataTable.Stats>().GetMonsterBundleName(unitName);
        }
    }
}
