// Stand-in for the single-file SimpleJSON library (old JSONNode/JSONClass form): parse and print JSON, values kept as text.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// A JSON value. Reading a missing key or index gives a placeholder that equals null and, when assigned
	/// into, creates the object or array it stands for in its parent (so json["a"][0]["b"] = "x" builds the tree).
	/// </summary>
	public class JSONNode
	{
		/// <summary>
		/// Indexing a plain value, such as a string, gives a placeholder here that compares equal
		/// to null, where the old library's base indexers give null itself.
		/// </summary>
		public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(this, aKey); } set { } }
		public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(this, null); } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return ""; } set { } }
		public virtual void Add (string aKey, JSONNode aItem) { }

		public int AsInt
		{
			// Text that is not a whole number is read through double and truncated here, so "2.9"
			// gives 2, where the old library's AsInt gives 0.
			get { int v; return int.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : (int)AsDouble; }
		}

		double AsDouble
		{
			get { double v; return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0; }
		}

		public override string ToString () { return "\"" + Escape(Value) + "\""; }

		public static implicit operator JSONNode (string s) { return new JSONData(s); }
		public static implicit operator string (JSONNode d) { return d == null ? null : d.Value; }
		public static bool operator == (JSONNode a, object b) { return (object)a == b || (b == null && a is JSONLazyCreator); }
		public static bool operator != (JSONNode a, object b) { return !(a == b); }
		public override bool Equals (object obj) { return this == obj; }
		public override int GetHashCode () { return base.GetHashCode(); }

		internal static string Escape (string s)
		{
			var sb = new StringBuilder();
			foreach (char c in s) {
				switch (c) {
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>Parses JSON text; numbers, true/false/null are kept as their text. Malformed text throws; text after the
		/// value (the zero padding of a decrypted file) is ignored, as the library does.</summary>
		public static JSONNode Parse (string aJSON)
		{
			int i = 0;
			return ParseValue(aJSON, ref i);
		}

		static void SkipSpace (string s, ref int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		}

		static JSONNode ParseValue (string s, ref int i)
		{
			SkipSpace(s, ref i);
			// Empty or all-whitespace text throws here, where the old library's Parse returns
			// null.
			if (i >= s.Length) throw new System.Exception("JSON Parse: unexpected end");
			char c = s[i];
			if (c == '{') {
				var obj = new JSONClass();
				i++;
				SkipSpace(s, ref i);
				if (i < s.Length && s[i] == '}') { i++; return obj; }
				while (true) {
					SkipSpace(s, ref i);
					string key = ParseString(s, ref i);
					SkipSpace(s, ref i);
					Expect(s, ref i, ':');
					obj.Add(key, ParseValue(s, ref i));
					SkipSpace(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					Expect(s, ref i, '}');
					return obj;
				}
			}
			if (c == '[') {
				var arr = new JSONArray();
				i++;
				SkipSpace(s, ref i);
				if (i < s.Length && s[i] == ']') { i++; return arr; }
				while (true) {
					arr.Add(null, ParseValue(s, ref i));
					SkipSpace(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					Expect(s, ref i, ']');
					return arr;
				}
			}
			if (c == '"') return new JSONData(ParseString(s, ref i));
			int start = i;
			while (i < s.Length && ",}] \t\r\n".IndexOf(s[i]) < 0) i++;
			if (i == start) throw new System.Exception("JSON Parse: unexpected '" + c + "' at " + i);
			return new JSONData(s.Substring(start, i - start));
		}

		static void Expect (string s, ref int i, char c)
		{
			if (i >= s.Length || s[i] != c) throw new System.Exception("JSON Parse: expected '" + c + "' at " + i);
			i++;
		}

		static string ParseString (string s, ref int i)
		{
			Expect(s, ref i, '"');
			var sb = new StringBuilder();
			while (true) {
				if (i >= s.Length) throw new System.Exception("JSON Parse: unterminated string");
				char c = s[i++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (i >= s.Length) throw new System.Exception("JSON Parse: unterminated string");
				char e = s[i++];
				switch (e) {
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u': sb.Append((char)System.Convert.ToInt32(s.Substring(i, 4), 16)); i += 4; break;
					default: sb.Append(e); break;
				}
			}
		}
	}

	public class JSONData : JSONNode
	{
		string m_Data;
		public JSONData (string aData) { m_Data = aData; }
		public override string Value { get { return m_Data; } set { m_Data = value; } }
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? new JSONLazyCreator(this, null) : m_List[aIndex]; }
			set { if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value); else m_List[aIndex] = value; }
		}
		public override JSONNode this[string aKey] { get { return new JSONLazyCreator(this, null); } set { m_List.Add(value); } }
		public override int Count { get { return m_List.Count; } }
		public override void Add (string aKey, JSONNode aItem) { m_List.Add(aItem); }

		public override string ToString ()
		{
			var parts = new List<string>();
			foreach (JSONNode n in m_List) parts.Add(n.ToString());
			return "[" + string.Join(", ", parts) + "]";
		}
	}

	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(this, aKey); }
			set { m_Dict[aKey] = value; }
		}
		public override int Count { get { return m_Dict.Count; } }
		public override void Add (string aKey, JSONNode aItem) { m_Dict[aKey] = aItem; }

		public override string ToString ()
		{
			var parts = new List<string>();
			foreach (var p in m_Dict) parts.Add("\"" + Escape(p.Key) + "\":" + p.Value.ToString());
			return "{" + string.Join(", ", parts) + "}";
		}
	}

	/// <summary>The placeholder for a missing key or index: becomes real in its parent once something is put into it.</summary>
	class JSONLazyCreator : JSONNode
	{
		JSONNode m_Node;
		readonly string m_Key;

		public JSONLazyCreator (JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

		void Set (JSONNode aVal)
		{
			m_Node.Add(m_Key, aVal);
			m_Node = null;
		}

		public override JSONNode this[int aIndex]
		{
			get { return new JSONLazyCreator(this, null); }
			set { var tmp = new JSONArray(); tmp.Add(null, value); Set(tmp); }
		}

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set { var tmp = new JSONClass(); tmp.Add(aKey, value); Set(tmp); }
		}

		public override void Add (string aKey, JSONNode aItem)
		{
			JSONNode tmp = aKey == null ? (JSONNode)new JSONArray() : new JSONClass();
			tmp.Add(aKey, aItem);
			Set(tmp);
		}

		public override string ToString () { return ""; }
	}
}
