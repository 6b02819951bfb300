/*
 * Represents one item definition for inventory and UI code, and maps item indices to the data
 * table that holds them. GetItemTypeIdx checks the gear, crest, jewel and etc-material tables in
 * that order. GetItemHeader uses the type found there to choose which table supplies the header
 * object. Instance predicates sort the item by _item_Type_Idx into groups that can overlap, and
 * the gear helpers read grade limits from the promotion table. GetItemMateriaDataList turns
 * _itemMaterialInfo into display rows with the player's owned counts, and GetComposeNeedCount
 * reads the first of those rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DataForm
{
	public class ItemHeader
	{
		/// <summary>
		/// _item_Idx is the key for every table lookup and localized string in this class.
		/// </summary>
		public int _item_Idx;
		public eItem_Type_Idx _item_Type_Idx;
		public string _item_Icon_Name;
		public int _buy_Cash;

		public long _Sell_Gold { get; set; }
		public int _Buy_Gold { get; set; }
		public ePromotion _Item_Grade_Idx { get; set; }
		public int _MaterialMix_Gold { get; set; }

		public string _Item_Name { get; set; }
		public string _Item_Explain { get; set; }
		public int _HaveCount { get; set; }

		public bool _IsSelected { get; set; }
		public bool _IsBatchSelect { get; set; }

		public int _SlotOrder { get; set; }

		/// <summary>
		/// Must be non-null before GetItemMateriaDataList or GetComposeNeedCount runs, because only
		/// its _materials dictionary is checked for null.
		/// </summary>
		public ItemMaterial _itemMaterialInfo;


		/// <summary>
		/// The name and the description come from two string tables chosen by the caller, and both
		/// are keyed by _item_Idx.
		/// </summary>
		public void SetLocalizeString(eStringTableName tableName, eStringTableName explaintableName)
		{
			_Item_Name = DataString._BaseString.GetString(tableName,_item_Idx);
			_Item_Explain = DataString._BaseString.GetString(explaintableName,_item_Idx);
		}
		
		public bool IsInvenConsumable()
		{
			return _item_Type_Idx == eItem_Type_Idx.Hero_Exp_Potion ||
				_item_Type_Idx == eItem_Type_Idx.AutoPlay_Ticket ||
				_item_Type_Idx == eItem_Type_Idx.Complete_Hero_Ticket ||
				_item_Type_Idx == eItem_Type_Idx.Gold_Item ||
				_item_Type_Idx == eItem_Type_Idx.Event_Item;
		}

		/// <summary>
		/// Weapon_Skin_Shard counts as a material here and also matches IsWeaponSkinPiece, so an
		/// item can fall into more than one group.
		/// </summary>
		public bool IsInvenMaterial()
		{
			return _item_Type_Idx == eItem_Type_Idx.Meterial_Gear ||
				_item_Type_Idx == eItem_Type_Idx.Meterial_Smelt ||
				_item_Type_Idx == eItem_Type_Idx.Weapon_Skin_Shard ||
				_item_Type_Idx == eItem_Type_Idx.Meterial_Hero ||
				_item_Type_Idx == eItem_Type_Idx.Enchant_Item ;
		}

		/// <summary>
		/// Covers currencies, points and battle counters; none of these types appears in the
		/// consumable or material groups above.
		/// </summary>
		public bool IsGoodsType()
		{
			return _item_Type_Idx == eItem_Type_Idx.Gold ||
				_item_Type_Idx == eItem_Type_Idx.Cash_Free ||
				_item_Type_Idx == eItem_Type_Idx.Cash_IAP ||
				_item_Type_Idx == eItem_Type_Idx.Guild_Point ||
				_item_Type_Idx == eItem_Type_Idx.Pvp_Point ||
				_item_Type_Idx == eItem_Type_Idx.Arena_Point ||
				_item_Type_Idx == eItem_Type_Idx.Play_Token ||
				_item_Type_Idx == eItem_Type_Idx.Team_Exp ||
				_item_Type_Idx == eItem_Type_Idx.Survival_Point ||
				_item_Type_Idx == eItem_Type_Idx.Arena_Battle_Count ||
				_item_Type_Idx == eItem_Type_Idx.TeamMatch_Battle_Count ||
				_item_Type_Idx == eItem_Type_Idx.DeathMatch_Battle_Count ||
				_item_Type_Idx == eItem_Type_Idx.TagMatch_Battle_Count ||
				_item_Type_Idx == eItem_Type_Idx.Hero_Dungeon_Count ||
				_item_Type_Idx == eItem_Type_Idx.VIP_EXP;
		}

		public bool IsGachaType()
		{
			return IsGachaNormal() || IsGachaRare();
		}
		public bool IsAwakeningStoneType()
		{
			return _item_Type_Idx == eItem_Type_Idx.Awakening_Stone;
		}

		public bool IsGachaNormal()
		{
			return _item_Type_Idx == eItem_Type_Idx.Gacha_Ticket_Normal;
		}

		public bool IsGachaRare()
		{
			return _item_Type_Idx == eItem_Type_Idx.Gacha_Ticket_High;
		}

		/// <summary>
		/// Loads the full list of piece items from the gear table on every call and searches it
		/// linearly by _item_Idx, so the answer depends on table contents, not on _item_Type_Idx.
		/// </summary>
		public bool IsPieceInvenMaterial()
		{
			List<ItemGear> geras = GameData.GetTable <DataTable.ItemAccGearBase > ().GetAllPieceItem();
			return geras.Find(obj => obj._item_Idx == _item_Idx) != null;
		}

		public bool IsPieceInvenHeroSoul()
		{
			return _item_Type_Idx == eItem_Type_Idx.Soul;
		}
		public bool IsFinishSoul()
		{
			return _item_Type_Idx == eItem_Type_Idx.Finish_Soul;
		}

		public bool IsCompleteInvenHeroSoul()
		{
			return _item_Type_Idx == eItem_Type_Idx.Complete_Hero_Soul;
		}

		public bool IsPieceInvenHeroBox()
		{
			return _item_Type_Idx == eItem_Type_Idx.Soul_Box;
		}

        /// <summary>
        /// Finds the etc-material row for a type, then resolves its index again through
        /// GetItemHeader, so the returned object can come from another table if the gear, crest or
        /// jewel lookup claims that index.
        /// </summary>
        public static ItemHeader GetEtcItemByType(eItem_Type_Idx itemType)
        {
            var dataTable = GameData.GetTable<DataTable.ItemEtcMaterial>();
            var data = dataTable.GetData(itemType);

            return ItemHeader.GetItemHeader(data._item_Idx);
        }

        /// <summary>
        /// True for gear-table piece items or hero soul pieces; Finish_Soul and Complete_Hero_Soul
        /// do not count.
        /// </summary>
        public bool IsPieceInvenAll()
		{
			return (IsPieceInvenMaterial() || IsPieceInvenHeroSoul());
		}

		public bool IsCrest()
		{
			return _item_Type_Idx == eItem_Type_Idx.Crest;
		}

		/// <summary>
		/// Soul_Box is included through IsPieceInvenHeroBox.
		/// </summary>
		public bool IsBox()
		{
			return (_item_Type_Idx == eItem_Type_Idx.Package || 
				IsPieceInvenHeroBox() ||
			_item_Type_Idx == eItem_Type_Idx.Crest_Box ||
			_item_Type_Idx == eItem_Type_Idx.Box_Choice_Hero ||
			_item_Type_Idx == eItem_Type_Idx.Box_Choice_Item ||
			_item_Type_Idx == eItem_Type_Idx.Box_Random);
		}

		public bool IsJewel()
		{
			return _item_Type_Idx == eItem_Type_Idx.Jewel;
		}

		public bool IsWeaponSkinPiece()
		{
			return _item_Type_Idx == eItem_Type_Idx.Weapon_Skin_Shard;
		}

		public ItemGear GetGearData()
		{
			return GameData.GetTable<DataTable.ItemAccGearBase>().GetData(_item_Idx);
		}

		public ItemHeader GetComposeTargetHeader()
		{
			// The gear table supplies the compose target index, which is then resolved through
			// GetItemHeader like any other index.
			int index = GameData.GetTable<DataTable.ItemAccGearBase>().GetCompouseTarget(_item_Idx);
			return ItemHeader.GetItemHeader(index);
		}

		/// <summary>
		/// Returns the Material_Cnt of the first material row, or 0 when the item lists no
		/// materials; any further rows are ignored.
		/// </summary>
		public int GetComposeNeedCount()
		{
			var mateData = GetItemMateriaDataList();
			return mateData.Count == 0 ? 0 : mateData[0].Material_Cnt;
		}

		/// <summary>
		/// The resolved type decides the source table. Gear and the three gear-side material types
		/// read ItemAccGearBase, and Jewel and Crest read their own tables. Every other type,
		/// including Non, falls back to ItemEtcMaterial.
		/// </summary>
		public static ItemHeader GetItemHeader(int itemIndex)
		{
			eItem_Type_Idx itemType = GetItemTypeIdx(itemIndex);

			switch (itemType)
			{
				case eItem_Type_Idx.Gear:
				case eItem_Type_Idx.Meterial_Gear:
				case eItem_Type_Idx.Meterial_Smelt:
				case eItem_Type_Idx.Meterial_Hero:
					return GameData.GetTable<DataTable.ItemAccGearBase>().GetData(itemIndex);

				case eItem_Type_Idx.Jewel:
					return GameData.GetTable<DataTable.Jewel_Base_Table>().GetData(itemIndex);

				case eItem_Type_Idx.Crest:
					return GameData.GetTable<DataTable.CrestBase>().GetData(itemIndex);
			}

			return GameData.GetTable<DataTable.ItemEtcMaterial>().GetData(itemIndex);
		}
		/// <summary>
		/// Order matters here. The gear table wins for any type other than Non, while the crest and
		/// jewel answers are accepted only when they report their own type; otherwise the
		/// etc-material table decides. For example, an index unknown to the gear table that the
		/// crest table reports as Crest resolves to Crest, and the jewel table is never asked.
		/// </summary>
		public static eItem_Type_Idx GetItemTypeIdx(int itemIdx)
		{
			var itemType = GameData.GetTable<DataTable.ItemAccGearBase>().GetItemTypeIdx(itemIdx);
			if (itemType != eItem_Type_Idx.Non)
				return itemType;

			itemType = GameData.GetTable<DataTable.CrestBase>().GetItemTypeIdx(itemIdx);
			if (itemType == eItem_Type_Idx.Crest)
				return itemType;

			itemType = GameData.GetTable<DataTable.Jewel_Base_Table>().GetItemTypeIdx(itemIdx);
			if (itemType == eItem_Type_Idx.Jewel)
				return itemType;

			return GameData.GetTable<DataTable.ItemEtcMaterial>().GetEtcMaterial(itemIdx);
		}

		public static GradePromotion GetDataPromotion(ePromotion promotion)
		{
			return GameData.GetTable<DataTable.Promotion>().GetData(promotion);
		}

		/// <summary>
		/// Gives the reinforce levels left before the grade cap. With a GradeLevelLock of 20, level
		/// 15 gives 5, and level 25 gives -5, which is clamped to 0. The grade is read through
		/// GetGearData, so the index is expected to be a gear-table item.
		/// </summary>
		public static int CalcRemainCountToMaxLevel(int itemIndex, int itemReinforceLevel)
		{
			ItemHeader headerData = GetItemHeader(itemIndex);

			ePromotion iGrade = headerData.GetGearData()._Item_Grade_Idx;

			int gradeMaxReinforceLv = GetDataPromotion(iGrade).GradeLevelLock;
			int cntToMax = gradeMaxReinforceLv - itemReinforceLevel;

			return Mathf.Max(0, cntToMax);
		}


		/// <summary>
		/// True once the level reaches the grade's GradeLevelLock; with a lock of 20, level 20
		/// already qualifies.
		/// </summary>
		public static bool IsItemPromotionUpAbleFromHero(int itemLevel, ePromotion promotion)
		{
			int gradeMaxReinforceLv = GetDataPromotion(promotion).GradeLevelLock;
			return itemLevel >= gradeMaxReinforceLv;
		}

		/// <summary>
		/// An item is at its last promotion when its grade is Myth_2 or it has no next item, that
		/// is, Next_Item_Idx is 0.
		/// </summary>
		public static bool IsItemPromotionMax(ItemGear gear)
		{
			return gear._Item_Grade_Idx == ePromotion.Myth_2
				|| gear.Next_Item_Idx == 0;
		}

		public static ItemGear GetItemAccGearData(int itemIdx)
		{
			return GameData.GetTable<DataTable.ItemAccGearBase>().GetData(itemIdx);
		}

        public static void SetupPromotionSpr(UISprite sprFrame, UISprite sprBg, ePromotion promotion, bool isBig = false)
        {
            BLUtils.SetupPromotionSpr(sprFrame, sprBg, promotion, isBig);
        }

        /// <summary>
        /// Picks an atlas by item type and passes the sprite name to BLUtils; a null sprite returns
        /// before any work is done, and types not listed use the etc atlas.
        /// </summary>
        public static void SetItemSpr(UISprite spr, eItem_Type_Idx type, string sprName, bool isMakePixelPerfect = false)
        {
            if (spr == null)
                return;

            string atlasName = string.Empty;
            switch(type)
            {
                case eItem_Type_Idx.Gear:
                case eItem_Type_Idx.Weapon_Skin_Shard:
                    atlasName = ConstValues.UIAtlas._atlasItemGearAccWeapon;
                    break;

                case eItem_Type_Idx.Meterial_Gear:
                case eItem_Type_Idx.Meterial_Smelt:
                case eItem_Type_Idx.Meterial_Hero:
                case eItem_Type_Idx.Jewel:
                    atlasName = ConstValues.UIAtlas._atlasItemMaterial;
                    break;
                case eItem_Type_Idx.Soul:
                case eItem_Type_Idx.Complete_Hero_Soul:
                    atlasName = ConstValues.UIAtlas._atlasHeroIcon;
                    break;
                case eItem_Type_Idx.Crest:
                    atlasName = ConstValues.UIAtlas._atlasCrest;
                    break;
                default:
                    atlasName = ConstValues.UIAtlas._atlasItemEtc;
                    break;
            }

            BLUtils.NGUISpriteChangeWithAtlas(atlasName, spr, sprName, isMakePixelPerfect);
        }

        public static void SetCrestGradeSpr(UISprite spr, int gradeIdx, bool isMakePixelPerfect = false)
        {
            // Sprite names follow a fixed pattern, so grade 3 becomes Crest_Grade3 in the crest
            // atlas.
            string sprName = string.Format("Crest_Grade{0}", gradeIdx);
            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasCrest, spr, sprName, isMakePixelPerfect);
        }
        
        /// <summary>
        /// Builds one row per entry in _itemMaterialInfo._materials. Each row holds the material's
        /// gear-table data, the required count taken from the dictionary value, and _HaveCount
        /// taken from the player's inventory.
        /// </summary>
        public List<ItemGearAccMaterialData> GetItemMateriaDataList()
		{
			var result = new List<ItemGearAccMaterialData>();

			//결과 data가 material이 없는  경우도 있다. 이 경우 그냥 빠져버린다.


			if(_itemMaterialInfo._materials == null)
			{
				return result;
			}

			for (int i = 0; i < _itemMaterialInfo._materials.Count; ++i)
			{
				KeyValuePair<int,int> kv = _itemMaterialInfo._materials.ElementAt(i);
				ItemGearAccMaterialData matData = new ItemGearAccMaterialData();

				// This material's entry in the player's hero info; null means the player owns
				// none.
				PacketModel.SubItemInfo userItem = QueryData._HeroInfo.GetItemData(kv.Key);

				matData.materialData = GameData.GetTable<DataTable.ItemAccGearBase>().GetData(kv.Key);
				matData.Material_Cnt = kv.Value;

				// When the player lacks the material the owned count is set to 0, so an earlier
				// value never carries over.
				if (userItem != null)
				{
					matData.materialData._HaveCount = userItem.item_count;
				}
				else
				{
					matData.materialData._HaveCount = 0;
				}

				result.Add(matData);
			}

			return result;
		}

	}
}
