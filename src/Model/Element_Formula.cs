/*
 * Serializable row pairing two element ids with an int Damage_Percent, held in
 * Element_FormulaList; being an int, the percent carries no fractional part.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Element_Formula
	{
		
		public Element_Formula()
		{
		}

		// Idx
		[Index(0)]
		public virtual int Idx { get; set; }

		// Attacker_Element
		[Index(1)]
		public virtual int Attacker_Element { get; set; }

		// Attacked_Element
		[Index(2)]
		public virtual int Attacked_Element { get; set; }

		// Damage_Percent
		[Index(3)]
		public virtual int Damage_Percent { get; set; }
	}
}
