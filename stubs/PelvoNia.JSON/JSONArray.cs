// Stand-in for the vendored JSON library's array: values parsed through System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace PelvoNia.JSON
{
	public class JSONArray : IEnumerable<JSONValue>
	{
		private readonly List<JSONValue> values = new List<JSONValue>();

		/// <summary>
		/// Gives null when the text is not a JSON array.
		/// </summary>
		public static JSONArray Parse(string jsonString)
		{
			if (string.IsNullOrEmpty(jsonString))
			{
				return null;
			}
			try
			{
				using (JsonDocument document = JsonDocument.Parse(jsonString))
				{
					if (document.RootElement.ValueKind == JsonValueKind.Array)
					{
						return From(document.RootElement);
					}
				}
			}
			catch (JsonException e)
			{
				Debug.LogError("JSONArray: " + e.Message);
			}
			return null;
		}

		internal static JSONArray From(JsonElement element)
		{
			JSONArray array = new JSONArray();
			foreach (JsonElement item in element.EnumerateArray())
			{
				array.values.Add(JSONValue.From(item));
			}
			return array;
		}

		public IEnumerator<JSONValue> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
