// Stand-in for the JSONObject plug-in, on System.Text.Json. As in the plug-in, str is a string
// field's text as written, escapes kept.
using System.Text.Json;

public class JSONObject
{
	private readonly JsonElement element;

	public JSONObject(string json) { element = JsonDocument.Parse(json).RootElement.Clone(); }
	private JSONObject(JsonElement element) { this.element = element; }

	public JSONObject GetField(string name)
	{
		JsonElement field;
		return element.TryGetProperty(name, out field) ? new JSONObject(field) : null;
	}

	public string str
	{
		get
		{
			string raw = element.GetRawText();
			return element.ValueKind == JsonValueKind.String ? raw.Substring(1, raw.Length - 2) : raw;
		}
	}
}
