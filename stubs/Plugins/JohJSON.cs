// Stand-in for the JohJSON library: a JSON node tree handed on to System.Text.Json.Nodes.
using System.Globalization;
using System.Text.Json.Nodes;

namespace JohJSON
{
	public class JSONNode
	{
		JsonNode _node;
		JSONNode _parent;
		string _key;

		public JSONNode() : this(new JsonObject(), null, null)
		{
		}

		JSONNode(JsonNode pNode, JSONNode pParent, string pKey)
		{
			_node = pNode;
			_parent = pParent;
			_key = pKey;
		}

		public static JSONNode CreateFromString(string pText)
		{
			return new JSONNode(JsonNode.Parse(pText), null, null);
		}

		public JSONNode this[string pKey]
		{
			get
			{
				if (!(_node is JsonObject))
					Set(new JsonObject());
				JsonObject xObject = (JsonObject)_node;
				if (!xObject.ContainsKey(pKey))
					xObject[pKey] = null;
				return new JSONNode(xObject[pKey], this, pKey);
			}
		}

		public string asText
		{
			get { return _node is JsonValue ? _node.ToString() : null; }
			set { Set(JsonValue.Create(value)); }
		}

		public int asInt
		{
			get
			{
				int xValue;
				return int.TryParse(asText, NumberStyles.Integer, CultureInfo.InvariantCulture, out xValue) ? xValue : 0;
			}
			set { Set(JsonValue.Create(value)); }
		}

		void Set(JsonNode pNode)
		{
			_node = pNode;
			if (_parent != null)
				((JsonObject)_parent._node)[_key] = pNode;
		}

		public override string ToString()
		{
			return _node == null ? "null" : _node.ToJsonString();
		}
	}
}
