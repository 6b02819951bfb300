/*
 * Keeps the client-side state of one PVP battle: the player records sent by the server, the
 * networked objects spawned for them, the map control, and which unit IDs belong to the local user
 * or to AI. AddPlayer turns each server record into a PlayerInfo with skills, hero info, equipment
 * and buffs. CreatePlayers later builds a unit with a NetworkPlayer component for every stored
 * record. Subclasses change behaviour through the virtual hooks, such as which IDs count as local
 * and what happens to each created player.
 */
using DataTable;
using DG.Tweening;
using SkillSystem;
using Share.Standard.NGame.NLogic;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;
using Share.Standard.NGame.NLogic.NUser;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class Match
	{
		/// <summary>
		/// Server-assigned ID of the local player's unit. GetMyInfo, GetMyObject, LoadMapObject and
		/// the base IsMine all compare against it.
		/// </summary>
		private ushort _myUID;

		/// <summary>
		/// Static, so every Match instance shares one value, read and written through _MyTeamColor.
		/// </summary>
		private static E_Team.Enum _myTeamColor;

		/// <summary>
		/// Registry of spawned network objects keyed by ushort ID. AddNetObject keeps duplicate IDs
		/// out of it.
		/// </summary>
		private NetObjectManager _objectManager = new NetObjectManager();

		/// <summary>
		/// Subclasses may swap this in CreateMapControl through the protected setter of
		/// _MapControl.
		/// </summary>
		private MapControl _mapControl = new MapControl();

		/// <summary>
		/// AddPlayer reads this to decide whether a new record replaces older records with the same
		/// name.
		/// </summary>
		private eBattleModeType _pvpMode;

		private List<PlayerInfo> _playerInfos = new List<PlayerInfo>();

		/// <summary>
		/// A list rather than a set, so adding an ID twice stores it twice and each Remove drops
		/// one copy.
		/// </summary>
		private List<ushort> _aiUserUIDs = new List<ushort>();

		/// <summary>
		/// Half-size textures keyed by unit GameObject name; CreateLowTexture fills it and
		/// SetLowTexturePlayers reads it.
		/// </summary>
		private Dictionary<string, Texture2D> _lowTextures = new Dictionary<string, Texture2D>();

		/// <summary>
		/// Base seed for the players' random generators; CreatePlayers adds each player's ID to it.
		/// </summary>
		public int _RandomSeed
		{
			get;
			set;
		}

		public eBattleModeType _PVPMode
		{
			get
			{
				return this._pvpMode;
			}
			set
			{
				this._pvpMode = value;
			}
		}

		public ushort _MyUID
		{
			get
			{
				return this._myUID;
			}
			set
			{
				this._myUID = value;
			}
		}

		public static E_Team.Enum _MyTeamColor
		{
			get
			{
				return Match._myTeamColor;
			}
			set
			{
				Match._myTeamColor = value;
			}
		}

		public MapControl _MapControl
		{
			get
			{
				return this._mapControl;
			}
			protected set
			{
				this._mapControl = value;
			}
		}

		public void AddAIUserUID(ushort uID)
		{
			this._aiUserUIDs.Add(uID);
		}

		public void RemoveAIUserUID(ushort uID)
		{
			this._aiUserUIDs.Remove(uID);
		}

		public bool IsAIUID(ushort uID)
		{
			return this._aiUserUIDs.Contains(uID);
		}

		/// <summary>
		/// Empty in the base class; TagMatch overrides it to clear its list of local IDs.
		/// </summary>
		public virtual void ClearMyID()
		{
		}

		/// <summary>
		/// Acts only when the low graphics setting is on. Each hero that is not the local one gets
		/// the cached half-size texture stored under its unit name. Heroes with no cached texture
		/// keep their own.
		/// </summary>
		public void SetLowTexturePlayers()
		{
			if (!LoginPanel._GraphicQualityLow)
			{
				return;
			}
			List<NetworkObject> networkObjects = this.FindUnits(eUnitType.hero);
			foreach (NetworkObject networkObject in networkObjects)
			{
				if (networkObject._Unit._isMine)
				{
					continue;
				}
				Texture2D texture2D = null;
				if (!this._lowTextures.TryGetValue(networkObject._Unit.name, out texture2D))
				{
					continue;
				}
				BLUtils.SetSubMeshTexture(networkObject._Unit._SpriteTranform, texture2D);
			}
		}

		/// <summary>
		/// The ID is narrowed to ushort for the lookup. If an object with that ID is already
		/// registered, the new one is ignored and the first registration stays.
		/// </summary>
		public void AddNetObject(NetworkObject obj)
		{
			if (this._objectManager.ContainsKey((ushort)obj._UID))
			{
				return;
			}
			this._objectManager.Add(obj);
		}

		public void RemoveNetObject(ushort uID)
		{
			this._objectManager.Remove(uID);
		}

		public void RemoveAllNetObject()
		{
			this._objectManager.Clear();
		}

		public NetworkObject Find(ushort uID)
		{
			return this._objectManager.Find(uID);
		}

		public List<PlayerInfo> GetPlayerInfos()
		{
			return this._playerInfos;
		}

		public PlayerInfo GetMyInfo()
		{
			return this._playerInfos.Find((PlayerInfo p) => p.uID == this._MyUID);
		}

		public List<NetworkObject> FindUnits(eUnitType type)
		{
			return this._objectManager.FindUnits(type);
		}

		public List<NetworkObject> GetUnits()
		{
			return this._objectManager.GetUnits();
		}

		/// <summary>
		/// Heroes are kept. Every other unit is hidden, loses its HP/MP bar and is dropped from the
		/// registry.
		/// </summary>
		public void InactiveObjectsExceptPlayers()
		{
			List<NetworkObject> units = this.GetUnits();
			foreach (NetworkObject unit in units)
			{
				if (unit._Unit._UnitType == eUnitType.hero)
				{
					continue;
				}
				unit._Unit.SetActive(false);
				unit._Unit.ClearMpHpBar();
				this._objectManager.Remove((ushort)unit._UID);
			}
		}

		/// <summary>
		/// The callback must not add or remove player records, because changing a List while
		/// enumerating it throws.
		/// </summary>
		public void ForEachPlayerInfos(Action<PlayerInfo> func)
		{
			foreach (PlayerInfo _playerInfo in this._playerInfos)
			{
				func(_playerInfo);
			}
		}

		public void RemovePlayerInPlayerInfo(ushort uID)
		{
			// Removes every record with that ID, not only the first one.
			this._playerInfos.RemoveAll((PlayerInfo p) => p.uID == uID);
		}

		public void RemovePlayerInPlayerInfo(string userName)
		{
			this._playerInfos.RemoveAll((PlayerInfo p) => p.name == userName);
		}

		/// <summary>
		/// Clears objects and player records only; AI IDs, cached low textures and the local ID
		/// stay as they were.
		/// </summary>
		public void ClearAll()
		{
			this._objectManager.Clear();
			this._playerInfos.Clear();
		}

		public void LoadMapObject(Transform repository)
		{
			this._mapControl.LoadMapObjects(this._MyUID, repository);
		}

		public NetworkObject GetMyObject()
		{
			return this.Find(this._MyUID);
		}

		/// <summary>
		/// Fills skills, hero info, equipment and buffs, in that order, on a new PlayerInfo and
		/// stores it. The record is always marked ready, and isAiPlayer is true only when the AI
		/// flag equals 1.
		/// </summary>
		public PlayerInfo AddPlayer(Data data)
		{
			PlayerInfo playerInfo = new PlayerInfo()
			{
				uID = data.wUID,
				name = SingletonMono<NetWorker>.Instance.GetNickName(data.strNickNameUTF8, data.byAIPlayer, (int)data.nAINickIndex),
				isAiPlayer = (data.byAIPlayer == 1),
				spawnIndex = data.bySpawnIndex,
				authIndex = data.nAuthIndex,
				unitStatus = new DataTypes.UnitStatus()
				{
					_unitName = (eUnitName)data.nHeroType,
					_level = (int)data.nLevel,
					_starIndex = data.wStarGradeIndex,
					_promotion = (ePromotion)data.wPromotion,
					_weaponSkinIndex = data.wWeaponSkin,
					_heroInfoData = new QueryForm.HeroInfoData()
				},
				team = data.eTeam,
				ready = true,
				guildName = data.strGuildNameUTF8,
				tier = data.byTier
			};
			playerInfo.unitStatus.SetJewel(data.arrJewelIndex);
			this.SetSkillInfo(data, ref playerInfo);
			this.SetHeroInfo(data, ref playerInfo);
			this.HeroEquips(data, ref playerInfo);
			this.SetupStatBuff(data, ref playerInfo);
			// Outside tag matches, records with the same display name are removed before the Add,
			// so the new record is the one that remains. In tag matches, several records with one
			// name can coexist.
			if (this._pvpMode != eBattleModeType.Arena_TagMatch)
			{
				this.RemovePlayerInPlayerInfo(playerInfo.name);
			}
			this._playerInfos.Add(playerInfo);
			return playerInfo;
		}

		/// <summary>
		/// The crest and book-buff lists are cleared before they are refilled, so calling this
		/// again replaces their contents rather than adding to them.
		/// </summary>
		private void SetupStatBuff(Data data, ref PlayerInfo playerInfo)
		{
			this.SetHeroWeaponSkinBuffData(data, ref playerInfo);
			this.SetGuildBuffData(data, ref playerInfo);
			this.SetPlayerOtherInfoes(ref playerInfo.unitStatus._heroInfoData._crestList, data.byCrestCount, data.arrCrestIndex);
			this.SetPlayerOtherInfoes(ref playerInfo.unitStatus._heroInfoData._heroBookBuffList, data.byBookBuffCount, data.arrBookBuffIndex);
		}

		/// <summary>
		/// Builds a fresh list only when both arrays are non-empty; otherwise the existing list is
		/// left untouched. It walks the grade array and skips grades of 0 or below. Example: grades
		/// {0,2} with heroes {5,7} give one entry, hero 7 at grade 2.
		/// </summary>
		private void SetHeroWeaponSkinBuffData(Data data, ref PlayerInfo playerInfo)
		{
			if (data.arrSkinHeroIndex == null || data.arrSkinHeroIndex.Length == 0)
			{
				return;
			}
			if (data.arrSkinGradeLevel == null || data.arrSkinGradeLevel.Length == 0)
			{
				return;
			}
			playerInfo.unitStatus._heroInfoData._weaponSkinBuffList = new List<PacketModel.HeroWeaponSkinBuffList>();
			for (int i = 0; i < data.arrSkinGradeLevel.Length; i++)
			{
				if (data.arrSkinGradeLevel[i] <= 0)
				{
					continue;
				}
				List<PacketModel.HeroWeaponSkinBuffList> heroWeaponSkinBuffLists = playerInfo.unitStatus._heroInfoData._weaponSkinBuffList;
				PacketModel.HeroWeaponSkinBuffList heroWeaponSkinBuffList = new PacketModel.HeroWeaponSkinBuffList()
				{
					hero_no = data.arrSkinHeroIndex[i],
					buff_grade = data.arrSkinGradeLevel[i]
				};
				heroWeaponSkinBuffLists.Add(heroWeaponSkinBuffList);
			}
		}

		/// <summary>
		/// Same pattern as the weapon-skin buffs, but it walks the index array and reads the level
		/// at the same position. Levels of 0 or below are dropped, and if either array is empty the
		/// existing list is kept.
		/// </summary>
		private void SetGuildBuffData(Data data, ref PlayerInfo playerInfo)
		{
			if (data.arrGuildBuffIndex == null || data.arrGuildBuffIndex.Length == 0)
			{
				return;
			}
			if (data.arrGuildBuffLevel == null || data.arrGuildBuffLevel.Length == 0)
			{
				return;
			}
			playerInfo.unitStatus._heroInfoData._guildBuffList = new List<PacketModel.MemberGuildBuff>();
			for (int i = 0; i < data.arrGuildBuffIndex.Length; i++)
			{
				if (data.arrGuildBuffLevel[i] <= 0)
				{
					continue;
				}
				List<PacketModel.MemberGuildBuff> memberGuildBuffs = playerInfo.unitStatus._heroInfoData._guildBuffList;
				PacketModel.MemberGuildBuff memberGuildBuff = new PacketModel.MemberGuildBuff()
				{
					buff_skill_idx = data.arrGuildBuffIndex[i],
					buff_level = data.arrGuildBuffLevel[i]
				};
				memberGuildBuffs.Add(memberGuildBuff);
			}
		}

		/// <summary>
		/// Replaces the list contents with the first count entries of the array; a count of 0
		/// leaves the list empty.
		/// </summary>
		private void SetPlayerOtherInfoes(ref List<int> dataList, int count, int[] dataes)
		{
			dataList.Clear();
			for (int i = 0; i < count; i++)
			{
				dataList.Add(dataes[i]);
			}
		}

		/// <summary>
		/// Appends one equipment entry per counted item, reading the four parallel arrays at the
		/// same position. hero_no stays 0, and the parts index is narrowed to a byte.
		/// </summary>
		private void HeroEquips(Data data, ref PlayerInfo p)
		{
			for (int i = 0; i < data.byEquipItemCount; i++)
			{
				List<PacketModel.SubHeroEquipment> subHeroEquipments = p.unitStatus._heroInfoData._heroEquipList;
				PacketModel.SubHeroEquipment subHeroEquipment = new PacketModel.SubHeroEquipment()
				{
					hero_no = 0,
					item_index = data.arrEquipItemIndex[i],
					reinforce_level = data.arrEquipItemReinforceLevel[i],
					smelt_step = data.arrEquipItemSmeltStep[i],
					item_parts_index = (byte)data.arrEquipItemPartsIndex[i]
				};
				subHeroEquipments.Add(subHeroEquipment);
				p.unitStatus.SetJewel(data.arrJewelIndex);
			}
		}

		/// <summary>
		/// Fills the hero summary inside the record's hero info. The weapon-skin value is cast into
		/// the weapon promotion field.
		/// </summary>
		private void SetHeroInfo(Data data, ref PlayerInfo p)
		{
			QueryForm.HeroInfoData heroInfoDatum = p.unitStatus._heroInfoData;
			SubMemberHeroInfo subMemberHeroInfo = new SubMemberHeroInfo()
			{
				hero_seq = (int)data.nHeroType,
				hero_level = (int)data.nLevel,
				hero_star = data.wStarGradeIndex,
				hero_grade = data.wPromotion,
				_weaponPromotion = (ePromotion)data.wWeaponSkin
			};
			heroInfoDatum._heroInfo = subMemberHeroInfo;
			p.unitStatus.SetJewel(data.arrJewelIndex);
		}

		/// <summary>
		/// Adds one skill entry for each non-zero skill index, taking level and type from the
		/// parallel arrays at the same position. The type is stored as its string form.
		/// </summary>
		private void SetSkillInfo(Data data, ref PlayerInfo p)
		{
			for (int i = 0; i < data.arrSkillIndex.Length; i++)
			{
				if (data.arrSkillIndex[i] == 0)
				{
					continue;
				}
				List<PacketModel.HeroSkill> heroSkills = p.unitStatus._heroInfoData._heroSkillList;
				PacketModel.HeroSkill heroSkill = new PacketModel.HeroSkill()
				{
					hero_no = 0,
					skill_index = data.arrSkillIndex[i],
					skill_level = data.arrSkillLevel[i],
					skill_type = data.arrSkillType[i].ToString()
				};
				heroSkills.Add(heroSkill);
			}
		}

		public PlayerInfo FindPlayerInfo(ushort uID)
		{
			return this._playerInfos.Find((PlayerInfo o) => o.uID == uID);
		}

		public virtual void CreateMapControl()
		{
		}

		public virtual void AddMyUID(ushort uID)
		{
		}

		public virtual void SetupActiveSkillLevel(Unit unit)
		{
		}

		/// <summary>
		/// The base version only clears the crest list it is given; TeamMatch overrides it to apply
		/// the crests to the unit.
		/// </summary>
		public virtual void SetupCrestPassive(Unit unit, List<int> crestIndexList)
		{
			if (crestIndexList != null)
			{
				crestIndexList.Clear();
			}
		}

		/// <summary>
		/// By default, each created player is registered as a network object right away.
		/// </summary>
		public virtual void CreatePlayers(Func<DataTypes.UnitStatus, bool, byte, Unit> func)
		{
			this.CreatePlayers(func, (NetworkPlayer unit) => this.AddNetObject(unit));
		}

		/// <summary>
		/// Does nothing until the local player's record exists, because sides are measured relative
		/// to it. For local units it wires state, attack-success and summon callbacks to the
		/// NetworkPlayer and turns off _ApplyDamage. Team type is 0 for the local player's team and
		/// 1 for any other; for example, with the local player on red, another red player gets 0
		/// and a blue one gets 1.
		/// </summary>
		protected void CreatePlayers(Func<DataTypes.UnitStatus, bool, byte, Unit> func, Action<NetworkPlayer> callback)
		{
			PlayerInfo playerInfo = this._playerInfos.Find((PlayerInfo p) => p.uID == this._MyUID);
			if (playerInfo == null)
			{
				return;
			}
			E_Team.Enum myTeam = playerInfo.team;
			foreach (PlayerInfo _playerInfo in this._playerInfos)
			{
				bool isMine = this.IsMine(_playerInfo.uID);
				Unit unit = func(_playerInfo.unitStatus, isMine, _playerInfo.spawnIndex);
				NetworkPlayer networkPlayer = unit.gameObject.AddComponent<NetworkPlayer>();
				networkPlayer.Setup(unit, _playerInfo.uID, isMine);
				if (isMine)
				{
					unit.SetStateCallBack(new Action<eUnitStateType, sbyte>(networkPlayer.SendState));
					unit.SetAttackSucessCallback(new Action<Actor, uint, AttackInfo>(networkPlayer.OnAttackSuccess));
					unit._ApplyDamage = false;
					unit._OnSummon = new Action<int, int>(networkPlayer.OnSummon);
				}
				unit._isMine = isMine;
				unit._HitBoxTag = "Player";
				unit._CheckDead = false;
				int teamType = (myTeam == _playerInfo.team ? 0 : 1);
				unit.ChangeTeam((eTeamType)teamType, _playerInfo.team);
				(unit as UnitPlayer)._Random.Seed(this._RandomSeed + _playerInfo.uID);
				callback(networkPlayer);
			}
		}

		/// <summary>
		/// Works only in low graphics mode. It takes the first material whose main texture is a
		/// Texture2D and scales it to half width and height with integer division, so 513x256
		/// becomes 256x128. The result is cached under the unit's name, and an existing entry is
		/// kept.
		/// </summary>
		private void CreateLowTexture(Unit unit)
		{
			if (LoginPanel._GraphicQualityLow)
			{
				MeshRenderer component = unit._SpriteTranform.gameObject.GetComponent<MeshRenderer>();
				Texture2D main = null;
				for (int i = 0; i < component.materials.Length; i++)
				{
					main = component.materials[i].mainTexture as Texture2D;
					if (null != main)
					{
						break;
					}
				}
				if (null != main)
				{
					Texture2D texture2D = BLUtils.ScaleTexture(main, main.width / 2, main.height / 2);
					if (null != texture2D && !this._lowTextures.ContainsKey(unit.name))
					{
						this._lowTextures.Add(unit.name, texture2D);
					}
				}
			}
		}

		/// <summary>
		/// Base rule: only the single stored local ID counts as mine; TagMatch widens this to a
		/// list of IDs.
		/// </summary>
		public virtual bool IsMine(ushort uID)
		{
			return this._MyUID == uID;
		}

		/// <summary>
		/// Returns 0 here; TeamMatch reads the scale from its rule table.
		/// </summary>
		public virtual int GetSkillLevelScale()
		{
			return 0;
		}
	}
}
