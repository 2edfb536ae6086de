using Newtonsoft.Json;

public static class JsonHelper
{
    /// <summary>
    /// A JSON array, as the host sends lists, into an array of T.
    /// </summary>
    public static T[] getJsonArray<T>(string json)
    {
        return JsonConvert.DeserializeObject<T[]>(json);
    }
}
