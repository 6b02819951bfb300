/*
 * Keeps the buffs and debuffs active on one owner unit. It builds Buff instances from table rows,
 * runs them through target, resistance and duplicate checks, starts them or holds them back, ticks
 * them each frame and removes the ones that end. The CreateBuff overloads reuse an inactive pooled
 * instance with the same table index when there is one, and apply any bonus registered for that
 * index. AddBuff takes a template buff and either refreshes an existing match or stores a fresh
 * started instance in _buffs. Init must run first: it sets the owner and fills the static maps
 * every manager shares.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;
using DataForm;
using StaticFunction;
using System;
using System.Linq;
namespace SkillSystem
{
	public class BuffManager
	{
		#region Static Functions
		/// <summary>
		/// Minimum gap, in seconds, between two floating buff names; UpdateTextList shows one
		/// queued name each time this much time has built up.
		/// </summary>
		public const float		_buffTextDisplayTimer	=	0.2f;

		/// <summary>
		/// Static and shared by every BuffManager, so the first Init call fills both maps. Until
		/// then, CheckChangeState and CheckConditionType return none and Non.
		/// </summary>
		static Dictionary<eActionType, eUnitStateType> _stateChangeAbles = null;
		static Dictionary<eActionType, eUnitCondition> _conditionDic = null;

		/// <summary>
		/// Maps a main buff's table id to the single sub-buff created alongside it. It is static,
		/// so every manager sees the same registrations until ClearSubBuffInfo runs.
		/// </summary>
		static private Dictionary<int, DataForm.BuffInfo> _subBuffInfoDic = new Dictionary<int, BuffInfo>();

		static void	InitStateDic()
		{
			if(_stateChangeAbles != null)
				return;

			_stateChangeAbles = new Dictionary<eActionType, eUnitStateType>();
			_stateChangeAbles.Add(eActionType.stun,		eUnitStateType.stun);
			_stateChangeAbles.Add(eActionType.shake,	eUnitStateType.shake);
			_stateChangeAbles.Add(eActionType.freeze,	eUnitStateType.freeze);
			// Fear maps to the move state, not a state of its own. So any code that looks buffs up
			// by state, or skips a state in IsHaveBuffState, treats fear as move.
			_stateChangeAbles.Add(eActionType.fear,		eUnitStateType.move);
		}

		static void InitConditionDic()
		{
			if(_conditionDic != null)
				return;

			_conditionDic = new Dictionary<eActionType, eUnitCondition>();
			_conditionDic.Add(eActionType.mindcontrol,	eUnitCondition.Inverse);
			_conditionDic.Add(eActionType.blockade,		eUnitCondition.Blockade);
			_conditionDic.Add(eActionType.silence,		eUnitCondition.Silence);
			_conditionDic.Add(eActionType.blind,		eUnitCondition.Blind);
			_conditionDic.Add(eActionType.fear,			eUnitCondition.Fear);
			_conditionDic.Add(eActionType.polymorph,	eUnitCondition.PolyMorph);
		}

		/// <summary>
		/// Falls back to eUnitStateType.none for action types not in the map. The default Buff
		/// constructor therefore gets none for ordinary stat buffs.
		/// </summary>
		static eUnitStateType		CheckChangeState(eActionType actionType)
		{
			if(_stateChangeAbles == null || !_stateChangeAbles.ContainsKey(actionType))
				return eUnitStateType.none;

			return _stateChangeAbles[actionType];
		}

		static eUnitCondition	CheckConditionType(eActionType actionType)
		{
			if(_conditionDic == null || !_conditionDic.ContainsKey(actionType))
				return eUnitCondition.Non;

			return _conditionDic[actionType];
		}

		public static	void	ClearSubBuffInfo()
		{
			_subBuffInfoDic.Clear();
		}

		public static	void	AddSubBuffInfo(int mainBuffID, int subBuffID, int subBuffLevel)
		{
			AddSubBuffInfo(mainBuffID, new BuffInfo(subBuffID, subBuffLevel));
		}

		/// <summary>
		/// The first registration for a main id wins and later ones are ignored silently. An info
		/// with id zero or less is never stored, so GetSubBuffInfo returns null for it.
		/// </summary>
		public static	void	AddSubBuffInfo(int mainBuffID, BuffInfo info)
		{
			if(_subBuffInfoDic.ContainsKey(mainBuffID))
				return;

			if(info._id <= 0)
				return;

			_subBuffInfoDic.Add(mainBuffID, info);
		}

		/// <summary>
		/// Returns the stored instance itself, so CreateBuffs writing _level on the result changes
		/// the registered entry for every later caller.
		/// </summary>
		public static BuffInfo	GetSubBuffInfo(int mainBuffID)
		{
			return _subBuffInfoDic.ContainsKey(mainBuffID) ? _subBuffInfoDic[mainBuffID] : null;
		}
		#endregion

		/// <summary>
		/// Buffs currently applied to the owner, in the order they were added; UpdateBuff, the Find
		/// helpers and the Remove helpers all read or edit this list.
		/// </summary>
		private List<Buff> _buffs = new List<Buff>();
		private Unit	_Owner		{ get; set;}
		private float	_TextElapsedTime { get; set;}
		public bool		_IsMoba		{ get; private set;}

		public List<Buff> _Buffs{ get { return _buffs; } }


		/// <summary>
		/// Reused result list for the byte-array AddBuff; it is cleared on each call, so callers
		/// must copy it before calling again.
		/// </summary>
		private List<Buff> _Addbuffs = new List<Buff>();

		/// <summary>
		/// FIFO queue of buffs whose display name still waits to be shown; it drains at one entry
		/// per _buffTextDisplayTimer.
		/// </summary>
		private List<Buff> _toShowTextList = new List<Buff>();
		public List<BuffBonusInfo> _buffBonusInfos = new List<BuffBonusInfo>();

		/// <summary>
		/// Recycled Buff instances per action type. AddBuffToPool keeps at most one instance per
		/// table index in each list, and GetBuffFromPool hands it out only while it is not active.
		/// </summary>
		private Dictionary<eActionType, List<Buff>> _buffPool = new Dictionary<eActionType, List<Buff>>(new EnumComparer.ActionTypeComparer());

		/// <summary>
		/// Scratch list for CreateBuffs, cleared at the start of each call to track which sub-buff
		/// ids were already added.
		/// </summary>
		List<int> _subBuffListTemp = new List<int>();

		public	void		Init(Unit owner, bool isMoba = false)
		{
			_Owner = owner;
			_IsMoba = isMoba;

			_buffs.Clear();

			_toShowTextList.Clear();
			_buffBonusInfos.Clear();

			InitStateDic();
			InitConditionDic();
		}

		/// <summary>
		/// Bonuses with the same buff id, effect type and math type merge into one entry through
		/// AddBonus instead of piling up as separate entries.
		/// </summary>
		public	void	AddBonusValueOfBuff(int buffID, ePassiveSkillEffType type, eMathType mathType, float bonus)
		{
			BuffBonusInfo info = _buffBonusInfos.Find(x => buffID == x._ID && type == x._Type && mathType == x._MathType);
			if(info == null)
			{
				info = new BuffBonusInfo(buffID, type, mathType, bonus);
				_buffBonusInfos.Add(info);
			}
			else
			{
				info.AddBonus(bonus);
			}
		}

		public void ApplyBonusBuff(Buff buff)
		{
			// The value bonus is added before the time bonus is computed, but the two read
			// different fields, so their order does not change either result.
			float bonusValue = this.GetBuffBonusValue(buff);
			buff._TotalValue += bonusValue;

			float bonusTime = GetBuffBonusTime(buff);
			buff._TotalTime += bonusTime;
		}

		public float GetBuffBonusValue(Buff buff)
		{
			return GetBuffBonus(buff, ePassiveSkillEffType.buff_value);
		}

		public float GetBuffBonusTime(Buff buff)
		{
			return GetBuffBonus(buff, ePassiveSkillEffType.buff_time);
		}

		/// <summary>
		/// Each matching bonus entry is worked out against the same base currVal, taken before any
		/// bonus is added. Within one call the entries add up rather than compounding, and an id
		/// with no entries yields 0.
		/// </summary>
		public float GetBuffBonus(Buff buff, ePassiveSkillEffType type)
		{
			float bonus = 0f;

			int buffID = buff._Data._Idx;
			List<BuffBonusInfo> bonusInfos = _buffBonusInfos.FindAll(x => x._ID == buffID && x._Type == type);

			float currVal = 0f;
			switch(type)
			{
			case ePassiveSkillEffType.buff_time:	currVal = buff._TotalTime;	break;
			case ePassiveSkillEffType.buff_value:	currVal = buff._TotalValue;	break;
			}

			foreach(BuffBonusInfo info in bonusInfos)
			{
				bonus += StatMath.CalcMathTypeValue(info._MathType, currVal, info._Bonus);
			}

			return bonus;
		}

		public	void	Reset()
		{
			RemoveAllBuffDebuff();
		}

		/// <summary>
		/// Builds detached Buff instances without adding them to _buffs. A nonzero level overrides
		/// and is written back into each BuffInfo in the input list.
		/// </summary>
		public	List<Buff>		CreateBuffs(List<BuffInfo> buffInfoList, int level = 0, bool isMoba = false)
		{
			List<Buff> cloneBuffList = new List<Buff>();

			if(buffInfoList == null || buffInfoList.Count == 0)
				return cloneBuffList;
			

			// Per call, each sub-buff id is added once. If two main buffs share one sub-buff, the
			// second main buff does not create it again.
			List<int> subBuffCreatedList = _subBuffListTemp; subBuffCreatedList.Clear();
			
			foreach(BuffInfo buffInfo in buffInfoList)
			{
				buffInfo._level = level != 0 ? level : buffInfo._level;
				Buff clone = CreateBuff(buffInfo._id, buffInfo._level, isMoba);
				if(clone != null)
				{
					cloneBuffList.Add(clone);

					BuffInfo subBuffInfo = GetSubBuffInfo(buffInfo._id);
					if(subBuffInfo != null && !subBuffCreatedList.Contains(subBuffInfo._id))
					{
						// The sub-buff takes the main buff's level. This write lands on the shared
						// entry in _subBuffInfoDic.
						subBuffInfo._level = buffInfo._level;
						Buff cloneSub = CreateBuff(subBuffInfo._id, subBuffInfo._level, isMoba, null, true);
						cloneBuffList.Add(cloneSub);
						subBuffCreatedList.Add(subBuffInfo._id);
					}
				}
			}

			return cloneBuffList;
		}

		// Attack의 id, level 있을때 사용.
		public	void		CreateBuffs(ActiveSkill skill, List<Buff> buffList)
		{
			// The output list is cleared first, so it ends up holding only the recreated copies of
			// the skill's buffs that could be built.
			buffList.Clear();

			foreach(Buff buff in skill._BuffList)
			{
				int idx = buff._Data._Idx;

				int level = buff._Level;

				bool isSubBuff = buff._IsSubBuff;
				Buff clone = CreateBuff(idx, level, skill._IsMoba, null, isSubBuff);
				if(clone != null)
					buffList.Add(clone);
			}
		}
		private Buff	CreateBuff(int id, int level, bool isMoba, Actor caster = null, bool isSubBuff = false)
		{
			// An id or level of 0 means there is no buff, so nothing is looked up in the table.
			if(id == 0 || level == 0)
				return null;

			DataForm.Buff buff = GameData.GetTable<DataTable.Buff>().GetData(id);
			return CreateBuff(buff, level, isMoba, caster, isSubBuff);
		}

		private Buff	CreateBuff(DataForm.Buff tableData, int level, bool isMoba, Actor caster = null, bool isSubBuff = false)
		{
			if(tableData == null)
				return null;

			return CreateBuff(tableData._ActionType, tableData, level, isMoba, caster, isSubBuff);
		}

		private Buff	CreateBuff(eActionType actionType, DataForm.Buff tableData, int level, bool isMoba, Actor caster = null, bool isSubBuff = false)
		{
			// Only values strictly between non and max are real action types; the range check also
			// keeps the switch below from seeing sentinel values.
			if(actionType <= eActionType.non || actionType >= eActionType.max)
				return null;

			if(level <= 0)
				return null;

			// A pooled instance is reused only if it matches both the action type and the table
			// index and is currently inactive; otherwise a new subclass instance is built below.
			Buff buff = GetBuffFromPool(actionType, tableData._Idx);
			if(buff == null)
			{
				switch(actionType)
				{
				case eActionType.fear:			buff = new BuffFear(CheckChangeState(actionType), CheckConditionType(actionType), isMoba);	break;
				case eActionType.aftermath:		buff = new BuffAftermath(isMoba);		break;
				case eActionType.revival:		buff = new BuffRevivalTarget(isMoba);	break;
				case eActionType.damage:		buff = new BuffDamage(isMoba);			break;
				case eActionType.true_damage:	buff = new BuffTrueDamage(isMoba);		break;
				case eActionType.growbig:		buff = new BuffGrowBig(isMoba);			break;
				case eActionType.hide:			buff = new BuffHideSkill(isMoba);		break;
				case eActionType.hide_bush:		buff = new BuffHideBush(isMoba);		break;
				case eActionType.ghost:			buff = new BuffGhost(isMoba);			break;
				case eActionType.blind:			buff = new BuffBlind(CheckConditionType(actionType), isMoba);	break;
				case eActionType.blockade:		buff = new BuffBlockade(CheckConditionType(actionType), isMoba);break;
				case eActionType.hp_recovery:	buff = new BuffHpRecovery(isMoba);					break;
				case eActionType.mp_recovery:	buff = new BuffMpRecovery(isMoba);					break;
				case eActionType.life_steal:	buff = new BuffVampire(isMoba);						break;
				case eActionType.all_cooltime:	buff = new BuffAddtiveCoolTime(isMoba);				break;
				case eActionType.p_absorption:
				case eActionType.m_absorption:
				case eActionType.a_absorption:	buff = new BuffAbsorption(isMoba);					break;
				case eActionType.skill1_remain_cool:
				case eActionType.skill2_remain_cool:
				case eActionType.skill3_remain_cool:
					{
						// Maps the three consecutive remain-cooldown action types onto slots after
						// non. Skill1 gives non+1, skill2 gives non+2 and skill3 gives non+3, so
						// these enum entries must stay in order.
						eSkillSlot skillSlotIdx = eSkillSlot.non + 1 + ((int)actionType - (int)eActionType.skill1_remain_cool);
						buff = new BuffRemainSkillCooltime(skillSlotIdx, isMoba);
					}
					break;
				case eActionType.polymorph:		buff = new BuffPloyMorph(CheckChangeState(actionType),CheckConditionType(actionType),isMoba);		break;
				case eActionType.dispel:		buff = new BuffDispel(isMoba);		break;
				case eActionType.red_buff:
				case eActionType.green_buff:
				case eActionType.p_atk_def_move:
				case eActionType.move_speed:	buff = new BuffMoveSpeed(isMoba);		break;
				case eActionType.m_atk_move:	buff = new BuffMoveSpeed(isMoba);		break;
				case eActionType.spawn_fieldobj:buff = new BuffFireSeed(isMoba);		break;
				// Action types without a dedicated class use the base Buff, with whatever state
				// and condition the static maps give them, none and Non if unmapped.
				default:						buff = new Buff(CheckChangeState(actionType), CheckConditionType(actionType), isMoba); break;
				}
			}

			// Setup runs on every path, pooled or new, so a recycled instance gets this call's
			// table row, level and sub-buff flag.
			buff.Setup(tableData, level, isSubBuff);

			// Bonuses apply only when the buff belongs to this manager's owner. With no caster the
			// owner is used, so bonuses apply. A caster that is another unit, or an Actor that is
			// not a Unit, gets no bonus.
			Unit buffOwner = caster != null ? caster as Unit : _Owner;
			if(buffOwner != null && buffOwner == _Owner)
				buffOwner._BuffManager.ApplyBonusBuff(buff);

			// A new instance is pooled only if its action type list has no entry with the same
			// table index yet.
			AddBuffToPool(actionType, buff);

			return buff;
		}

		private Buff GetBuffFromPool(eActionType actionType, int buffID)
		{
			if(_buffPool.ContainsKey(actionType) == true)
			{
				Buff findBuff = _buffPool[actionType].Find(x => x._Active == false && x._Data._Idx == buffID);
				if(findBuff != null)
				{
					return findBuff;
				}
			}

			return null;
		}

		private void AddBuffToPool(eActionType actionType, Buff buff)
		{
			if(_buffPool.ContainsKey(actionType))
			{
				List<Buff> buffList = _buffPool[actionType];
				Buff findBuff = buffList.Find(obj => obj._Data._Idx == buff._Data._Idx);
				if(findBuff == null)
				{
					buffList.Add(buff);
				}
			}
			else
			{
				List<Buff> buffList = new List<Buff>();
				buffList.Add(buff);

				_buffPool.Add(actionType, buffList);
			}
		}

		static public bool IsInteractionType(Unit.eHitedMotionType type)
		{
			return type == Unit.eHitedMotionType.interaction;
		}

		public	void	AddBuff(BuffInfo info, Actor caster, bool reserve = false, bool isSubBuff = false, bool startSubBuff = false)
		{
			AddBuff(info._id, info._level, caster, reserve, isSubBuff, startSubBuff);
		}

		/// <summary>
		/// Reads levels[n] for each index in buffIDs, so levels must be at least as long. Ids or
		/// levels of 0 are skipped because CreateBuff returns null for them.
		/// </summary>
		public	List<Buff>	AddBuff(byte[] buffIDs, byte[] levels, Actor caster, bool reserve = false, bool isSubBuff = false, bool startSubBuff = false)
		{
			List<Buff> addedBuffs = _Addbuffs; addedBuffs.Clear();
			for(int n = 0; n < buffIDs.Length; ++n)
			{
				Buff buff = AddBuff(buffIDs[n], levels[n], caster, reserve, isSubBuff, startSubBuff);
				if(buff != null)
					addedBuffs.Add(buff);
			}

			return addedBuffs;
		}

		public	Buff		AddBuff(int id, int level, Actor caster, bool reserve = false, bool isSubBuff = false, bool startSubBuff = false)
		{
			return AddBuff(CreateBuff(id, level, _IsMoba, caster, isSubBuff), caster, reserve, startSubBuff);
		}

		/// <summary>
		/// The buff passed in acts as a template. Once it passes the checks and no duplicate
		/// exists, a separate instance is created for this owner with the caster, so the template
		/// itself is never stored in _buffs.
		/// </summary>
		public Buff AddBuff(Buff buff, Actor caster, bool reserve = false, bool startSubBuff = false)
		{
			if(buff == null)
				return null;

			// 에러를 체크하는 값들 호출
			if(CheckCanAddBuff(buff, caster) == false)
				return null;

			// 중복 확인
			Buff alreadyBuff = CheckAlredyBuff(buff);
			// On a duplicate, CheckAlredyBuff has already refreshed the existing buff, and that
			// buff is returned in place of a new one.
			if(alreadyBuff != null)
				return alreadyBuff;
			 
			Buff newBuff = null;

			Unit unitCaster			= caster as Unit;
			int buffId				= buff._Data._Idx;
			int buffLevel			= buff._Level;
			bool buffIsSubBuff		= buff._IsSubBuff;

			// A positive table index is reloaded from the table by id; otherwise the template's
			// own data row is reused directly.
			if(buffId > 0)
				newBuff = CreateBuff(buffId, buffLevel, _IsMoba, unitCaster, buffIsSubBuff);
			else
				newBuff = CreateBuff(buff._Data, buffLevel, _IsMoba, unitCaster, buffIsSubBuff);

			newBuff.SetupforStart(_Owner, caster as Unit);

			// 시작과 동시에 스킬로 동작하는 버프
			bool startAsReserve = reserve && newBuff._Data._BuffReserve;
			// The start is deferred only when the caller asked for reserve and the table row
			// allows it. Such buffs are still stored and later started through StartReserveBuffs.
			bool playBuff = !startAsReserve;
			if(playBuff)
			{
				// Sub-buffs stay unstarted unless startSubBuff is set, although they are still
				// added to _buffs.
				if(newBuff._IsSubBuff && !startSubBuff)
					playBuff = false;
			}

			if(playBuff)
				newBuff.StartBuff();

			// The buff is stored whether or not it was started, so unstarted reserve buffs and
			// sub-buffs also get ticked and checked by UpdateBuff.
			_buffs.Add(newBuff);

			return newBuff;
		}

		/// <summary>
		/// Nothing starts on a dead owner. The list is cleared only when processing happens, so an
		/// early return for a dead owner leaves it intact.
		/// </summary>
		public	void		StartReserveBuffs(List<Buff> list)
		{
			if(list.Count <= 0)
				return;

			if(_Owner.IsDead())
				return;

			foreach(Buff buff in list)
			{
				// This also refreshes the matching buff through OnRefresh when one is found.
				Buff already = CheckAlredyBuff(buff);

				bool isStart = already == null;

				if(already != null)
				{
					// A duplicate stun still starts if the owner is not in the stun state right
					// now, so a stun applied while stun is not in effect still takes hold.
					if(already._Data._ActionType == eActionType.stun)
					{
						isStart = this._Owner._StateManager.IsCurrentStateType(eUnitStateType.stun) == false;
					}
				}

				if(isStart)
				{
					buff.StartBuff();
				}
			}

			list.Clear();
		}

		private Buff	CheckAlredyBuff(Buff buff)
		{
			Buff alreadyBuff = null;

			// Stuns count as duplicates of any stun, whatever their table index. All other buffs
			// match only the same table index, so different buffs with the same action type stack.
			if(buff._Data._ActionType == eActionType.stun)
			{
				alreadyBuff = FindBuff(buff._Data._ActionType);
			}
			else
			{
				alreadyBuff = FindBuff(buff._Data._Idx);
			}

			if(alreadyBuff == null)
				return null;

			alreadyBuff.OnRefresh(buff);
			return alreadyBuff;
		}

		public	List<Buff>			AddBuffs(AttackOperation attackOP, bool reserve = false, bool runPreMyBuff = false, bool startSubBuff = false)
		{
			List<Buff> list		= attackOP._BuffList;
			Actor attacker		= attackOP._Attacker;
			eTarget skillTarget	= attackOP._SkillData._Target_Type_Idx;

			Dictionary<int, bool>	preMyBuff = attackOP._SkillData._preMyBuffDic;

			List<Buff> runningBuffList = AddBuffs(list, attacker, skillTarget, reserve, runPreMyBuff, preMyBuff, startSubBuff);

			// Runs on the added or refreshed buffs only, after all of them are in _buffs.
			ProcAfterAddBuff(attacker as Unit, runningBuffList, attackOP);

			return runningBuffList;
		}

		public	void	ProcAfterAddBuff(Unit attacker, List<Buff> list, AttackOperation attackOP = null)
		{
			//버프 엔드에서 타겟을 갱신하지 않기 위함.
			for(int n = 0; n < list.Count; ++n)
			{
				list[n].Setup(attacker, attackOP);

				// Only the first buff in the result keeps its sub-buff flag as set; every later
				// one has _ApplySubbuffFlag set to false.
				if(n != 0)
					list[n]._ApplySubbuffFlag = false;
			}
		}
		private List<Buff>	AddBuffs(List<Buff> buffList, Actor attacker, eTarget skillTarget, bool reserve, bool runPreMyBuff, Dictionary<int, bool> preMyBuffDic, bool startSubBuff = false)
		{
			List<Buff> runningBuffList = new List<Buff>();

			if(buffList == null || buffList.Count == 0)
				return runningBuffList;

			foreach(Buff buff in buffList)
			{
				// The buff's own target type wins; eTarget.non on the buff falls back to the
				// skill's target type.
				eTarget orderTarget = GetOrderInTarget(buff, skillTarget);

				if(IsTarget(attacker, _Owner, orderTarget) == false)
					continue;

				// While the owner has the Inverse condition (from mind control), beneficial buffs
				// are dropped.
				if(buff.IsBuff() && _Owner.IsCondition(eUnitCondition.Inverse))
					continue;

				// When the skill has pre-buff flags, a buff passes only if its flag matches
				// runPreMyBuff, with missing ids counting as false. For example, with runPreMyBuff
				// false, an unlisted buff passes and a buff flagged true is skipped.
				if(preMyBuffDic != null && preMyBuffDic.Count > 0)
				{
					bool buffPreMyUnit = preMyBuffDic.ContainsKey(buff._Data._Idx) ? preMyBuffDic[buff._Data._Idx] : false;
					if(runPreMyBuff != buffPreMyUnit)
						continue;
				}

				Buff runnning = AddBuff(buff, attacker, reserve, startSubBuff);

				if(runnning != null)
					runningBuffList.Add(runnning);
			}

			return runningBuffList;
		}

		private eTarget	GetOrderInTarget(Buff buff, eTarget skillTarget)
		{
			return buff._Data._TargetIdx == eTarget.non ? skillTarget : buff._Data._TargetIdx;
		}

		private bool	IsTarget(Actor attacker, Actor target, eTarget targetType, bool applyDeath = false)
		{
			// A self-only buff is refused outright for any target other than the attacker; all
			// other target types defer to the attacker's team rules.
			if(targetType == eTarget.me && attacker != target)
				return false;

			eTeamType teamType = attacker.GetTargetTeamType(targetType);
			bool isTarget = attacker.IsTarget(target, teamType, applyDeath);
			return isTarget;
		}

		/// <summary>
		/// Checks run in this order: passive buffs are refused, then debuff resistance, which also
		/// shows resist text, then buff resistance, then alive-only buffs on a dead owner.
		/// </summary>
		private bool CheckCanAddBuff(Buff buff, Actor caster)
		{
			if(buff == null)
				return false;

			if(buff.IsPassiveBuff())
				return false;

			if(CheckResistDebuff(buff._Data._Idx, caster))
			{
                _Owner.ShowTextResist(caster);
				return false;
			}

			if(CheckResistBuff(buff._Data._Idx, caster))
				return false;

			//죽었는데, Alive에 붙어야 하는 버프는 생각하지 않는다.
			if(_Owner != null && _Owner.IsDead() == true && buff._ApplyAliveOnly == true)
				return false;
			
			return true;
		}

		private bool	CheckResistDebuff(int buffIdx, Actor caster)
		{
			DataForm.Buff data = GameData.GetTable<DataTable.Buff>().GetData(buffIdx);

			if(data == null)
				return false;

			// Only non-forced debuffs can be resisted; buffs and forced debuffs skip this check.
			if(data._Type != eBuffType.debuff)
				return false;

			if (data._IsForce == true)
				return false;

			Unit owner			= _Owner;

			bool immuneDebuff	= owner.IsHaveBuff(eActionType.all_immunity);
			bool condImmuneDebuff	= owner.IsCondition(eUnitCondition.ImmuneDebuff);
            // Immunity blocks debuffs from anyone but the owner. A self-cast debuff on an immune
            // owner falls through to the resistance roll below.
            if (immuneDebuff || condImmuneDebuff)
            {
                if (caster != owner)
                    return true;
            }
                

            int	 Debuff_Disregard_Per	= owner.GetTableBaseStatsData().Debuff_Disregard_Per;

			// Resists when the owner's random source returns true for the table's
			// Debuff_Disregard_Per value.
			return _Owner._Random.IsInNext100(Debuff_Disregard_Per);
		}

		private bool	CheckResistBuff(int buffIdx, Actor caster)
		{
			DataForm.Buff data = GameData.GetTable<DataTable.Buff>().GetData(buffIdx);
			if(data == null)
				return false;

			if(data._Type != eBuffType.buff)
				return false;

			if(data._IsForce == true)
				return false;

			Unit owner = _Owner;

			// A unit flagged as no-buff refuses buffs without rolling; other units roll with
			// Buff_Disregard_Per.
			bool noBuffUnit = owner.IsNoBuffUnit();
			if( noBuffUnit == false )
			{
				int	Buff_Disregard_Per = owner.GetTableBaseStatsData().Buff_Disregard_Per;
				noBuffUnit = _Owner._Random.IsInNext100(Buff_Disregard_Per);
			}
			// Even after a refusal, buffs with no caster or cast by the owner still apply, so
			// self-buffs are never resisted here.
			return noBuffUnit && caster != null && caster != owner;
		}

		public	bool	IsHaveBuff(int buffID)
		{
			return FindBuff(buffID) != null;
		}

		public	bool	IsHaveBuff(int buffID, Unit caster)
		{
			return FindBuff(buffID, caster) != null;
		}

		public	bool	IsHaveBuff(eActionType type)
		{
			return FindBuff(type) != null;
		}

		public	bool	IsHaveBuff(eActionType type, Unit caster)
		{
			return FindBuff(type, caster) != null;
		}

		public	bool	IsHaveBuff(eUnitStateType stateType)
		{
			List<Buff> list = FindBuffs(stateType);

			return list != null && list.Count > 0;
		}

		/// <summary>
		/// Returns true if any mapped state-changing buff is active, skipping the one state passed
		/// in. Because fear maps to move, passing move also skips fear buffs.
		/// </summary>
		public bool IsHaveBuffState(eUnitStateType noCheckStateType)
		{
			foreach(KeyValuePair<eActionType, eUnitStateType> kv in _stateChangeAbles)
			{
				eUnitStateType stateType = kv.Value;

				if(stateType == noCheckStateType)
					continue;

				bool haveBuff = IsHaveBuff(stateType);
				if(haveBuff)
				{
					return true;
				}
			}

			return false;
		}

		public	Buff		FindBuff(int buffID)
		{
			return _buffs.Find(buff => buff._Data._Idx == buffID);
		}

		public	Buff		FindBuff(int buffID, Unit caster)
		{
			return _buffs.Find(buff => buff._Data._Idx == buffID && buff.GetCaster() == caster);
		}

		public	Buff		FindBuff(eActionType actionType)
		{
			return _buffs.Find(buff => buff._Data._ActionType == actionType);
		}

		public	Buff		FindBuff(eActionType actionType, Unit caster)
		{
			return _buffs.Find(buff => buff._Data._ActionType == actionType && buff.GetCaster() == caster);
		}

		public	Buff		FindAbsorption()
		{
			// Returns the first absorption buff of any of the three kinds in _buffs order;
			// FindBuffsAbsorb returns all of them.
			return _buffs.Find(buff => (buff._Data._ActionType == eActionType.a_absorption) || (buff._Data._ActionType == eActionType.p_absorption) || (buff._Data._ActionType == eActionType.m_absorption));
		}

		public	List<Buff>	FindBuffsAbsorb()
		{
			return _buffs.FindAll(buff => (buff._Data._ActionType == eActionType.a_absorption) || (buff._Data._ActionType == eActionType.p_absorption) || (buff._Data._ActionType == eActionType.m_absorption));
		}

		public	List<Buff>	FindBuffs(eActionType actionType)
		{
			return _buffs.FindAll(buff => buff._Data._ActionType == actionType);
		}

		/// <summary>
		/// Uses the first action type mapped to the state. If none maps to it, this searches for
		/// eActionType.non.
		/// </summary>
		public	List<Buff>	FindBuffs(eUnitStateType stateType)
		{
			eActionType actionType = eActionType.non;

			foreach(KeyValuePair<eActionType, eUnitStateType> kv in _stateChangeAbles)
			{
				if(kv.Value == stateType)
				{
					actionType = kv.Key;
					break;
				}
			}

			return FindBuffs(actionType);
		}

		public	List<Buff>	FindDebuffs()
		{
			return _buffs.FindAll(buff => buff.IsDebuff() == true);
		}

		/// <summary>
		/// Returns only the added amount, not currentVal plus it. Each matching buff's contribution
		/// is worked out from the same currentVal and then summed.
		/// </summary>
		public	float		GetBuffEffectiveValue(float currentVal, eActionType actionType)
		{
			float buffValue = 0;
			List<Buff> foundBuffs = FindBuffs(actionType);
			foreach(Buff found in foundBuffs)
			{
				float statValueBuff = StatMath.CalcMathTypeValue(found._Effective._Data.CalculatingTypeIdx, currentVal, found._Effective._TotalValue);
				buffValue += statValueBuff;
			}

			return buffValue;
		}

		public	void	OnUpdate(float dt)
		{
			UpdateBuff(dt);

			UpdateTextList(dt);
		}

		private void	UpdateBuff(float dt)
		{
			if(_buffs.Count == 0)
				return;

			// Every buff ticks before any is removed, so _buffs is not changed while it is being
			// iterated.
			_buffs.Foreach(buff => buff.Update(dt));

			RemoveEndBuffs();
		}

		private void	RemoveEndBuffs()
		{
			// Ended buffs with _AutoRemove off stay in _buffs until something removes them
			// explicitly.
			List<Buff> endBuff = _buffs.FindAll(x => x.IsEnd() && x._AutoRemove);

			RemoveBuffs(endBuff);
		}

		public	void	RemoveAllBuffDebuff()
		{
			RemoveBuffs(_buffs);
			// Clearing after the removal pass guarantees the list is empty, and the queued texts
			// go with it so no name shows for a removed buff.
			_buffs.Clear();

			_toShowTextList.Clear();
		}

		public	void	RemoveBuff(int buffID)
		{
			RemoveBuff(_buffs.Find(b => b._Data._Idx == buffID));
		}

		public	void	RemoveBuff(eActionType type)
		{
			RemoveBuff(FindBuff(type));
		}

		public void	RemoveBuffs(eActionType type)
		{
			RemoveBuffs(FindBuffs(type));
		}

		public void RemoveBuffs(eUnitStateType stateType)
		{
			RemoveBuffs(FindBuffs(stateType));
		}

		public	void	RemoveBuffs(List<Buff> buffList)
		{
			if(buffList == null || buffList.Count <= 0)
				return;

			buffList.ForeachInv(buff => RemoveBuff(buff));
		}

		public	void	RemoveBuff(Buff buff)
		{
			if(buff == null)
				return;

			// EndBuff runs before the buff leaves _buffs; the instance stays in the pool and can
			// be reused once it is inactive.
			buff.EndBuff();
			_buffs.Remove(buff);
		}

		public	void	RemoveDebuffs()
		{
			RemoveBuffs(FindDebuffs());
		}

		public	void	PauseBuffs(List<Buff> buffList)
		{
			buffList.ForeachInv(buff => buff.SetPause(true));
		}

		public void HideIconAll()
		{
			_Owner.SetActiveSocketTransAll(false);
		}
		
		public void ShowIconAll()
		{
			_Owner.SetActiveSocketTransAll(true);
		}

		public	void	AddBuffTextEff(Buff buff)
		{
			// During scenario playback no names are queued; ShowBuffTextEff checks again, because
			// playback may start while names are still queued.
			if(SingletonScene<BattleManager>.Instance._IsScenarioPlaying == true)
				return;

			if(string.IsNullOrEmpty(buff._Data._DisplayName) == false)
			{
				_toShowTextList.Add(buff);
			}
		}

		/// <summary>
		/// Shows at most one name per frame and per 0.2s. For example, with three names queued at
		/// 60 fps (dt about 0.0167), a name shows every 12 frames, and all three appear over about
		/// 0.6s.
		/// </summary>
		private void	UpdateTextList(float dt)
		{
			if(_toShowTextList.Count == 0)
				return;

			_TextElapsedTime += dt;
			// The timer builds up only while the queue has entries and restarts at zero after each
			// name is shown.
			if(_TextElapsedTime >= _buffTextDisplayTimer)
			{
				ShowBuffTextEff(_toShowTextList[0]);
				
				_toShowTextList.RemoveAt(0);

				_TextElapsedTime = 0f;
			}
		}

		private void	ShowBuffTextEff(Buff buff)
		{
			if(SingletonScene<BattleManager>.Instance._IsScenarioPlaying == true)
				return;

			BattleMode battle = BattleManager.GetBattleMode();

			if(battle != null)
			{
				// Checks the pooled text object and the buff before activating anything, so a
				// missing one leaves no stray UI behind.
				BuffIcon buffText = SingletonScene<BuffIconRes>.Instance.GetBuffText(_Owner);
				if(buffText == null || buff == null)
					return;

				buffText.gameObject.SetActive(true);

				buffText.Play(buff._Data._DisplayName, buff._Data._Type);

				// The HUD keeps the text placed on the owner's body socket while it plays.
				battle._UIInfo._hud.SetFollowTarget(buffText.gameObject, _Owner.GetSocketTransBody());
			}
		}
	}
}
