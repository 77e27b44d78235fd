using LitJson;

/// <summary>
/// JsonData.Contains(string), which the code calls and LitJson 0.19.0 lacks (it has ContainsKey).
/// In the global namespace so that every caller reaches it without a using.
/// </summary>
public static class JsonDataExtensions
{
    public static bool Contains(this JsonData data, string key)
    {
        return data.ContainsKey(key);
    }
}
