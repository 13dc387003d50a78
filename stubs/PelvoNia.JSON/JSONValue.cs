// Stand-in for the vendored JSON library's value: a string, number, boolean, object, array or null, written back as JSON.
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace PelvoNia.JSON
{
	public class JSONValue
	{
		internal JsonValueKind Kind;
		internal string Str;
		internal double Number;
		internal JSONArray Array;

		public JSONObject Obj { get; private set; }

		public static implicit operator JSONValue(string str)
		{
			return new JSONValue { Kind = JsonValueKind.String, Str = str };
		}

		/// <summary>
		/// Gives null when the text is empty or not JSON.
		/// </summary>
		internal static JSONValue Parse(string jsonString)
		{
			if (string.IsNullOrEmpty(jsonString))
			{
				return null;
			}
			try
			{
				using (JsonDocument document = JsonDocument.Parse(jsonString))
				{
					return From(document.RootElement);
				}
			}
			catch (JsonException e)
			{
				Debug.LogError("JSON: " + e.Message);
			}
			return null;
		}

		internal static JSONValue From(JsonElement element)
		{
			JSONValue value = new JSONValue { Kind = element.ValueKind };
			switch (element.ValueKind)
			{
				case JsonValueKind.String:
					value.Str = element.GetString();
					break;
				case JsonValueKind.Number:
					value.Number = element.GetDouble();
					break;
				case JsonValueKind.Object:
					value.Obj = JSONObject.From(element);
					break;
				case JsonValueKind.Array:
					value.Array = JSONArray.From(element);
					break;
			}
			return value;
		}

		public override string ToString()
		{
			switch (Kind)
			{
				case JsonValueKind.String:
					return JsonSerializer.Serialize(Str);
				case JsonValueKind.Number:
					return Number.ToString(CultureInfo.InvariantCulture);
				case JsonValueKind.True:
					return "true";
				case JsonValueKind.False:
					return "false";
				case JsonValueKind.Object:
					return Obj.ToString();
				case JsonValueKind.Array:
					return "[" + string.Join(",", Array) + "]";
				default:
					return "null";
			}
		}
	}
}
