using System.Text.Json;

/// <summary>
/// Saved records as JSON text: their public fields and properties, dates included.
/// </summary>
public static class DataUtils
{
	private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public static string JsonOfObject(object data)
	{
		return JsonSerializer.Serialize(data, data.GetType(), options);
	}

	public static T ObjectOfJson<T>(string json)
	{
		return JsonSerializer.Deserialize<T>(json, options);
	}
}
