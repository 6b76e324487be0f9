// Stand-in for NGUI's UILabel (the UI library is not rebuilt): keeps the text the game sets.
public class UILabel : UIWidget
{
    string mText = "";

    /// <summary>Null is kept as the empty string, as NGUI does.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
