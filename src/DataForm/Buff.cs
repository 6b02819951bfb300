/*
 * Describes one buff definition: its targeting, presentation resources, stacking and numeric
 * effect. Clone deep-copies the nested BuffEffective, and SetupLocalizeString fills the display
 * name from the string table using _Idx.
 */
using System;

namespace DataForm
{
	public class Buff : ICloneable
	{
		public eBuffType _Type;

		public string _TypeName;

		public int _Idx { get; set; }

		public eTarget _TargetIdx { get; set; }

		public eActionType _ActionType { get; set; }

		public string _Position { get; set; }

		public string _HeadUpIconName { get; set; }

		public string _ActorEffectResName { get; set; }

		public string _TargetEffectResName { get; set; }

		public int _DisableInteraction { get; set; }

		public int _BuffStack { get; set; }

		public bool _BuffReserve { get; set; }

		public int _SoundIdx { get; set; }

		public string _DisplayName { get; set; }

		/// <summary>
		/// Numeric part of the buff; may be null, in which case the clone's field also stays null.
		/// </summary>
		public BuffEffective _Effective { get; set; }

		public bool _IsForce { get; set; }

		public object Clone()
		{
			Buff buff = new Buff();
			buff._Idx = _Idx;
			buff._TargetIdx = _TargetIdx;
			buff._ActionType = _ActionType;
			buff._Position = _Position;
			buff._HeadUpIconName = _HeadUpIconName;
			buff._ActorEffectResName = _ActorEffectResName;
			buff._TargetEffectResName = _TargetEffectResName;
			buff._DisableInteraction = _DisableInteraction;
			buff._BuffStack = _BuffStack;
			buff._BuffReserve = _BuffReserve;
			buff._DisplayName = _DisplayName;
			if (_Effective != null)
			{
				buff._Effective = (BuffEffective)_Effective.Clone();
			}
			return buff;
		}

		public void SetupLocalizeString()
		{
			// Overwrites _DisplayName with the active-text string whose key is _Idx, so _Idx must
			// already be set.
			_DisplayName = DataString._BaseString.GetString(eStringTableName.String_Buff_Active_Text, _Idx);
		}
	}
}
