// Small working replacement for the third-party JSONObject helper, handing on to the framework's
// System.Text.Json: an object of string and number fields, printed as JSON text.
using System.Text.Json.Nodes;

public class JSONObject
{
	public enum Type
	{
		NULL,
		OBJECT
	}

	readonly JsonObject mFields = new JsonObject();

	public Type type;

	public void AddField(string name, string value)
	{
		mFields[name] = value;
	}

	public void AddField(string name, int value)
	{
		mFields[name] = value;
	}

	public string print()
	{
		return mFields.ToJsonString();
	}
}
