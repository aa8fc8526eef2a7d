// Stand-in for OpenIAB's JSON reader, handed on to System.Text.Json.
using System.Linq;
using System.Text.Json;

namespace OnePF
{
	public class JSON
	{
		JsonElement m_element;

		public JSON(string text)
		{
			m_element = JsonDocument.Parse(text).RootElement;
		}

		JSON(JsonElement element)
		{
			m_element = element;
		}

		public bool ToBoolean(string key)
		{
			return m_element.GetProperty(key).GetBoolean();
		}

		public JSON ToJSON(string key)
		{
			return new JSON(m_element.GetProperty(key));
		}

		public string ToString(string key)
		{
			return m_element.GetProperty(key).GetString();
		}

		public T[] ToArray<T>(string key)
		{
			return m_element.GetProperty(key).EnumerateArray().Select(e => (T)(object)new JSON(e)).ToArray();
		}
	}
}
