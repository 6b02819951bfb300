/*
 * Holds a unit's name, level, star index and promotion, plus the hero info record it was built
 * from and the weapon skin index read from that record. The constructors that take arguments all
 * reach the five-argument Init. That Init sets the base fields through InitBaseData and then
 * derives the skin index from the info record. SetJewel later rewrites the jewel list inside that
 * same referenced record.
 */
using PacketModel;
using System.Collections.Generic;

namespace DataTypes 
{
    public class UnitStatusBase
    {
        public eUnitName  _unitName;
        public int        _level;
        public int        _starIndex;
        public ePromotion _promotion;
    }
    public class UnitStatus : UnitStatusBase
    {
        public int  _weaponSkinIndex = 0;
        public QueryForm.HeroInfoData _heroInfoData;

        //-------------------------------------------------
        public UnitStatus() { }
        //-------------------------------------------------
        public UnitStatus(eUnitName unitName, int level, int starGrade, ePromotion promotion, QueryForm.HeroInfoData info)
        {
            Init(unitName, level, starGrade, promotion, info);
        }

        public UnitStatus(QueryForm.HeroInfoData info)
        {
            Init(info);
        }

        /// <summary>
        /// After Init the unit name taken from hero_seq is replaced by the given one, while level,
        /// star, promotion and skin still come from the record.
        /// </summary>
        public UnitStatus(QueryForm.HeroInfoData info, eUnitName unitName)
        {
            Init(info);
            _unitName = unitName;
        }

        /// <summary>
        /// Casts hero_seq to the unit name and hero_grade to the promotion. Reading info._heroInfo
        /// means a null info throws here, unlike the five-argument Init, which accepts null.
        /// </summary>
        public void Init(QueryForm.HeroInfoData info)
        {
            var heroInfoSub = info._heroInfo;
            Init(
                (eUnitName)heroInfoSub.hero_seq,
                heroInfoSub.hero_level,
                heroInfoSub.hero_star,
                (ePromotion)heroInfoSub.hero_grade, 
                info);
        }

        public void    Init(eUnitName unitName, int level, int starGrade, ePromotion promotion, QueryForm.HeroInfoData info)
        {
            InitBaseData(unitName, level, starGrade, promotion);

            // A null info gives skin index 0 and leaves _heroInfoData null.
            _weaponSkinIndex = info != null ? info.GetUseWeaponSkinIndex() : 0;
            _heroInfoData = info;
        }

        private void InitBaseData(eUnitName unitName, int level, int starGrade, ePromotion promotion)
        {
            _unitName = unitName;
            _level = level;
            _starIndex = starGrade;
            _promotion = promotion;
        }

		/// <summary>
		/// Clears and refills the jewel list of the referenced hero info record, skipping zero
		/// entries; for example {5, 0, 7} leaves two entries, 5 and 7. _heroInfoData must be set
		/// before this is called.
		/// </summary>
		public void SetJewel(int[] jewelIndex)
		{
            if (_heroInfoData._heroJewelList == null)
                _heroInfoData._heroJewelList = new List<HeroEquipJewelList>();

            _heroInfoData._heroJewelList.Clear();
            for (int i = 0; i < jewelIndex.Length; i++)
			{
                if (jewelIndex[i] == 0)
                    continue;

                _heroInfoData._heroJewelList.Add(new HeroEquipJewelList() { jewel_idx = jewelIndex[i]});
            }
		}
    }
}
