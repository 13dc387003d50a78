// Stand-in for the vendored JSON library's object: named values parsed through System.Text.Json and written back as JSON.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace PelvoNia.JSON
{
	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		public JSONObject()
		{
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public void Add(string key, JSONValue value)
		{
			values[key] = value;
		}

		// A missing key logs an error, with what was asked for, and gives null.
		private JSONValue Get(string key, string asked)
		{
			JSONValue value;
			if (!values.TryGetValue(key, out value))
			{
				Debug.LogError(key + asked + " == null");
			}
			return value;
		}

		/// <summary>
		/// A missing key gives an empty string.
		/// </summary>
		public string GetString(string key)
		{
			JSONValue value = Get(key, "(string)");
			return value == null ? string.Empty : value.Str;
		}

		/// <summary>
		/// A missing key gives NaN.
		/// </summary>
		public double GetNumber(string key)
		{
			JSONValue value = Get(key, "");
			return value == null ? double.NaN : value.Number;
		}

		/// <summary>
		/// A missing key gives false.
		/// </summary>
		public bool GetBoolean(string key)
		{
			JSONValue value = Get(key, "(bool)");
			return value != null && value.Kind == JsonValueKind.True;
		}

		/// <summary>
		/// Gives null when the text is not a JSON object.
		/// </summary>
		public static JSONObject Parse(string jsonString)
		{
			JSONValue value = JSONValue.Parse(jsonString);
			return value == null ? null : value.Obj;
		}

		internal static JSONObject From(JsonElement element)
		{
			JSONObject obj = new JSONObject();
			foreach (JsonProperty property in element.EnumerateObject())
			{
				obj.Add(property.Name, JSONValue.From(property.Value));
			}
			return obj;
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("{");
			foreach (KeyValuePair<string, JSONValue> pair in values)
			{
				if (builder.Length > 1)
				{
					builder.Append(',');
				}
				builder.Append(JsonSerializer.Serialize(pair.Key)).Append(':').Append(pair.Value);
			}
			return builder.Append('}').ToString();
		}
	}
}
