// Stand-in for NGUI's Localization (the UI library is not rebuilt): no language table ships, so every key stands for itself.
public static class Localization
{
    /// <summary>The chosen language; no table is loaded for it.</summary>
    public static string language { get; set; } = "English";

    /// <summary>The text for the key; with no table loaded that is the key itself.</summary>
    public static string Get(string key)
    {
        return key;
    }
}
