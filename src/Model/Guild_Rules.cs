/*
 * One named rule value, held as a decimal, for ZeroFormatter.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Rules
	{
		[Index(0)] public virtual string Value_Name { get; set; }// String
		[Index(1)] public virtual decimal Value { get; set; }// Decimal
	}
}
