/// <summary>
/// The kind of a cover (IBlindage.BType), set on the cover prefabs; no kind is named in the
/// scripts.
/// </summary>
public enum BlindageType
{
}
