/*
 * Pairs a numeric property value with its explanation text, which Crest.SetPropertyLabel formats
 * with that value.
 */
using Share.Standard.NGame.NLogic;
using Share.Standard.NGame.NLogic.NGroup;

using Share.Standard.NGame;
using DataTable;

namespace QueryForm
{
	public class PropertyData
	{
		public float _value;
		public string _explain;
		
		public PropertyData()
		{
		}
	}
}
