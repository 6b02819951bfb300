/*
 * Builds battle units in two phases. CreateUnit reads the Stats row and fills a UnitInfo, adding
 * the sprite asset and any subclass assets to the shared _assetInfos list. PushQ then hands that
 * whole list to ResourceManager with OnFinish as the callback. For each stored UnitInfo, OnFinish
 * creates a GameObject and adds the Unit component. It then attaches sprite, animation vector and
 * weapons, runs the subclass OnPostSetting, deactivates the unit and collects it in _createdUnits.
 * All CreateUnit calls should precede PushQ, because OnFinish reads _unitInfos when the load
 * completes. ClearUnitInfos empties only _unitInfos, and the asset list and created units remain.
 */
using DataForm;
using DataTypes;
using ExtensionMethods;
using System.Collections.Generic;
using UnityEngine;

namespace UnitFactory
{
    public class UnitCreator
    {
        /// <summary>
        /// root names the child transform to attach to, name is the prefab name matched after
        /// loading, and type is the key in the unit's weapon dictionary.
        /// </summary>
        public class WeaponInfo
        {
            public string root;
            public string name;
            public EnumWeaponType type;
        }

        /// <summary>
        /// Filled in CreateUnit and read in OnFinish. sprite holds the lowercased resource name
        /// that is compared with lowercased prefab names.
        /// </summary>
        public class UnitInfo
        {
            public uint uID;
            public UnitStatus unitStatus;
            public eUnitType unitType;
            public eUnitRole unitRole;
            public eUnitElement unitElement;
            public eUnitTier tier;
            public string sprite;
            public string anivectorBundleName;
            public string anivector;
            public string pet;

            public List<WeaponInfo> weaponInfos = new List<WeaponInfo>();
        }

        List<UnitInfo> _unitInfos = new List<UnitInfo>();
        public List<UnitInfo> _UnitInfos
        {
            get { return _unitInfos; }
        }

        /// <summary>
        /// Shared by every CreateUnit call and passed whole to PushQ.
        /// </summary>
        List<AssetInfo> _assetInfos = new List<AssetInfo>();
        List<Unit> _createdUnits = new List<Unit>();
        public List<Unit> _CreatedUnits
        {
            get { return _createdUnits; }
        }

        protected void AddUnitInfo(UnitInfo unitInfo)
        {
            _unitInfos.Add(unitInfo);
        }

        public void ClearUnitInfos()
        {
            _unitInfos.Clear();
        }

        /// <summary>
        /// Nothing is loaded here; this only records what to load and how to build the unit. The
        /// sprite entry is added before the subclass assets, and uID defaults to 0.
        /// </summary>
        public void CreateUnit(UnitStatus status, uint uID = 0)
        {
            var data = GameData.GetTable<DataTable.Stats>().GetData(status._unitName);

            UnitInfo unitInfo = new UnitInfo
            {
                uID = uID,
                unitStatus = status,
                unitType = data.UnitType,
                unitRole = data.Role_Idx,
                unitElement = data.Element,
                tier = data.Tier,
            };

            CreateUnitSprite(_assetInfos, status, unitInfo);
            OnCreateUnit(_assetInfos, status, unitInfo);

            AddUnitInfo(unitInfo);
        }

        public void PushQ()
        {
            ResourceManager.PushQ(_assetInfos, OnFinish);            
        }

        protected virtual void OnCreateUnit(List<AssetInfo> assetInfos, UnitStatus status, UnitInfo unitInfo)
        {
        }

        /// <summary>
        /// Only the names are stored, and the assetInfo parameter is not used. The vector is
        /// created by name in CreateAndAttachAniVector instead of through the queued list.
        /// </summary>
        protected void CreateAniVector(string bundleName, string assetName, List<AssetInfo> assetInfo, UnitInfo unitInfo)
        {
            unitInfo.anivectorBundleName = bundleName;
            unitInfo.anivector = assetName;
        }

        /// <summary>
        /// The result is cast to LoadingInfo. One unit is built for every UnitInfo present when
        /// loading finishes.
        /// </summary>
        void OnFinish(object result)
        {
            LoadingInfo info = (LoadingInfo)result;

            foreach (var unitInfo in _unitInfos)
            {
                GameObject go = ResourceManager.CreateGameObject_Unit(true);
                go.name = unitInfo.unitStatus._unitName.ToString();

                Unit unit = EntityFactory.AddComponent(unitInfo.unitType, unitInfo.unitStatus._unitName, go);

                CreateAndAttachSprite(info, unitInfo, unit);

                unit.SetValues(unitInfo.unitType, unitInfo.unitStatus, unitInfo.unitRole, unitInfo.unitElement);
                unit.InitForBattle();
                unit.SetupDefaultTeam(unitInfo.unitType);
                
                // Heroes with hero info data move from their default team to the stored team.
                // Every other unit keeps the default team.
                if (unitInfo.unitType == eUnitType.hero && null != unitInfo.unitStatus._heroInfoData)
                {
                    unit.ChangeTeam(unitInfo.unitStatus._heroInfoData._Team);
                }

                CreateAndAttachAniVector(info, unitInfo, unit);
                CreateAndAttachWeapon(info, unitInfo, unit);

                // The subclass hook runs after _WeaponDic is assigned, so PlayerCreator's weapon
                // initialisation sees the attached weapons.
                OnPostSetting(unit, unitInfo.unitStatus);

                unit.InitDamageColor();
                // Units are returned inactive, and the caller must activate them.
                unit.SetActive(false);

                _createdUnits.Add(unit);
            }
        }

        private void CreateAndAttachSprite(LoadingInfo info, UnitInfo unitInfo, Unit unit)
        {
            // Prefab names are lowercased before comparison, so a prefab "Knight03" matches the
            // stored "knight03".
            LoadedObject sprite = info.loadedList.Find((LoadedObject o) => { return o.prefab.name.ToLower() == unitInfo.sprite; });
            GameObject sprite_go = ResourceManager.InstantiateGameObject(sprite.prefab);
            // The sprite is parented under the child named _nameGraphic and centred at its local
            // origin.
            Transform graphicsTranform = unit.transform.Find(ConstValues.ObjectName._nameGraphic);
            sprite_go.transform.parent = graphicsTranform;
            sprite_go.tag = ConstValues.Tags._unitsprite;
            sprite_go.transform.localPosition = Vector3.zero;
            sprite_go.name = unitInfo.unitStatus._unitName.ToString();
            unit._SpriteTranform = sprite_go.transform;
        }

        /// <summary>
        /// A null result skips the animation vector. A vector object without a UnitAnimationVector
        /// component is still parented, but it is not given to the animation control.
        /// </summary>
        private void CreateAndAttachAniVector(LoadingInfo info, UnitInfo unitInfo, Unit unit)
        {
            GameObject go = ResourceManager.CreateGameObject(unitInfo.anivectorBundleName, unitInfo.anivector, false); 
            if (null == go)
            {
                return;
            }
            
            go.transform.parent = unit._UnitGraphic;

            UnitAnimationVector aniVector = go.GetComponent<UnitAnimationVector>();
            if(null != aniVector)
            {
                unit._AniControl.SetAniVector(aniVector);
            }
        }

        /// <summary>
        /// Weapons are keyed by type, so two weapons of the same type make Dictionary.Add throw.
        /// The dictionary replaces any previous _WeaponDic.
        /// </summary>
        private void CreateAndAttachWeapon(LoadingInfo info, UnitInfo unitInfo, Unit unit)
        {
            var weapons = new Dictionary<EnumWeaponType, GameObject>();
            foreach (var weaponInfo in unitInfo.weaponInfos)
            {
                // Unlike the sprite lookup, this name comparison is case-sensitive.
                var weapon = info.loadedList.Find((LoadedObject o) => { return o.prefab.name == weaponInfo.name; }).prefab;
                var weapon_go = ResourceManager.InstantiateGameObject(weapon);
                AttachWeapon(unit._Transform, weaponInfo.root, weapon_go);
                weapons.Add(weaponInfo.type, weapon_go);
            }

            unit._WeaponDic = weapons;
        }

        protected virtual void OnPostSetting(Unit unit, UnitStatus status)
        {
        }

        /// <summary>
        /// The bundle comes from the virtual GetBundleName, so MonsterCreator's monster bundle
        /// applies here too.
        /// </summary>
        public void CreateUnitSprite(List<AssetInfo> assetInfo, UnitStatus status, UnitInfo unitInfo)
        {
            string resName = GetUnitResName(status._unitName, status._starIndex);
            assetInfo.Add(new AssetInfo { bundleName = GetBundleName(status._unitName), assetName = resName });

            unitInfo.sprite = resName;
        }

        /// <summary>
        /// For unit Knight this returns "hero_Knight".
        /// </summary>
        protected virtual string GetBundleName(eUnitName unitName)
        {
            return string.Format("{0}_{1}", eUnitType.hero.ToString(), unitName.ToString());
        }

        /// <summary>
        /// A null weapon or a missing attach point leaves the weapon instantiated but unattached.
        /// </summary>
        private void AttachWeapon(Transform transform, string attachName, GameObject weapon)
        {
            if (null == weapon) return;

            Transform attachPoint = BLUtils.FindChildRecursively(transform, attachName);
            if (null == attachPoint) return;

            // Mathf.Sign keeps the prefab's facing. A scale x of -2 gives -1, and 0 gives 1, so
            // the final scale becomes (-1,1,1) or (1,1,1).
            float dir = Mathf.Sign(weapon.transform.localScale.x);

            weapon.SetTransform(attachPoint, new Vector3(0, 0, -1), Quaternion.identity, new Vector3(dir, 1, 1));
            weapon.tag = ConstValues.Tags._weapon;
        }

        protected static string GetUnitResName(eUnitName unitName, int starIdx)
        {
            eUnitType eunitType = Unit.FindUnitType(unitName);
            return GetUnitResName(eunitType, unitName, starIdx);
        }

        /// <summary>
        /// The star-grade row for starIdx supplies Hero_Skin_Type, formatted with two digits. A
        /// hero Knight with skin 3 gives "Knight03". An NPC uses its monster resource name plus the
        /// skin. Other types use the monster resource name alone. The result is always lowercased.
        /// </summary>
        static string GetUnitResName(eUnitType unitType, eUnitName unitName, int starIdx)
        {
            string resName;

            Model.Hero_StarGrade_Base starInfo = GameData.GetTable<DataTable.StarGrade>().GetData(starIdx);

            switch (unitType)
            {
                case eUnitType.hero:
                    resName = string.Format("{0}{1:d2}", unitName, starInfo.Hero_Skin_Type);
                    break;
                case eUnitType.NPC:
                    string monsterResName = GameData.GetTable<DataTable.Stats>().GetMonsterResName(unitName);
                    resName = string.Format("{0}{1:d2}", monsterResName, starInfo.Hero_Skin_Type);
                    break;
                default:
                    resName = GameData.GetTable<DataTable.Stats>().GetMonsterResName(unitName);
                    break;
            }

            resName = resName.ToLower();
            return resName;
        }
    }
}
