/*
 * Player-hero version of UnitCreator. It uses the base "hero_<unitName>" bundle name and records
 * the animation-vector asset. It also queues the weapon prefabs for the hero's weapon skin. After
 * the units are built, it initialises weapons and flip, then the player skill manager from the
 * hero info data.
 */
using DataForm;
using DataTypes;
using System.Collections.Generic;

namespace UnitFactory
{
    public class PlayerCreator : UnitCreator
    {        
        /// <summary>
        /// This runs after the base sprite entry is added. Weapons must be listed here so the
        /// shared asset queue loads them before OnFinish attaches them.
        /// </summary>
        protected override void OnCreateUnit(List<AssetInfo> assetInfos, UnitStatus status, UnitInfo unitInfo)
        {
            CreateAniVector(assetInfos, status, unitInfo);
            SetupWeaponInfos(assetInfos, status, unitInfo);
        }

        protected override void OnPostSetting(Unit unit, UnitStatus status)
        {
            unit.InitWeaponAndFlip();
            unit.CreatePlayerSkillManagerAndStat(status._heroInfoData);
        }

        public void CreateAniVector(List<AssetInfo> assetInfo, UnitStatus status, UnitInfo unitInfo)
        {
            // Unlike MonsterCreator, the name uses the raw enum name, not the lowercased star-skin
            // resource name.
            string assetName = string.Format("{0}_{1}", ConstValues.ObjectName._nameAnimationVectorObj, status._unitName.ToString());

            CreateAniVector(GetBundleName(status._unitName), assetName, assetInfo, unitInfo);
        }

        /// <summary>
        /// A null weapon list adds nothing. Only weapons that ResourceManager reports as existing
        /// are added, each to both lists. The load queue and unitInfo.weaponInfos therefore stay
        /// paired, which matters because CreateAndAttachWeapon looks up the loaded prefab by weapon
        /// name.
        /// </summary>
        public void SetupWeaponInfos(List<AssetInfo> assetInfo, UnitStatus status, UnitInfo unitInfo)
        {
            Model.Weapon_Skin_Table weaponskinInfo = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetSkinInfo(status._weaponSkinIndex);
            List<EntityFactory.WeaponData> weaponInfos = EntityFactory.GetWeaponInfos(status._unitName, weaponskinInfo);

            if (weaponInfos == null)          
            {
                return;
            }

            for (int i = 0; i < weaponInfos.Count; i++)
            {
                if (true == ResourceManager.IsExist(weaponInfos[i]._bundleName, weaponInfos[i]._weaponName))
                {
                    // Count and needOne keep their default values here.
                    assetInfo.Add(new AssetInfo { bundleName = weaponInfos[i]._bundleName, assetName = weaponInfos[i]._weaponName });
                    unitInfo.weaponInfos.Add(new WeaponInfo { root = weaponInfos[i]._attachName, name = weaponInfos[i]._weaponName, type = weaponInfos[i]._weaponType });
                }
            }
        }
    }
}
