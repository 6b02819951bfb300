/*
 * One attribute type and value pair on a field object; Clone returns a new pair with both fields
 * copied, which is all the state the class has.
 */
using System;

namespace DataForm
{
	public class FieldObjectAttribute : ICloneable
	{
		public eFieldObjectAttributeType Attribute_Idx;

		public float Attribute_Val;

		public object Clone()
		{
			return new FieldObjectAttribute
			{
				Attribute_Idx = Attribute_Idx,
				Attribute_Val = Attribute_Val
			};
		}
	}
}
