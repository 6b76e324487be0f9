/*
 * Static helpers that set sprites, text, colours, fill amounts and enabled state on NGUI widgets,
 * either directly or by name through GameObjectPool. Sprite paths have the form atlas.sprite: the
 * text before the first dot names an atlas loaded through ResManager, and the text after it names
 * the sprite. A null or empty name makes the name-based helpers do nothing.
 */
using UnityEngine;
using Jalrinor.Res;

public class NGUIRes
{
    public static string GetSpriteName(string path){
        if(!string.IsNullOrEmpty(path)){
            // For ui.icon this returns icon; text after a second dot is dropped, so a.b.c gives b.
            return path.Split('.')[1];
        }
        return null;
    }

    public static void SetIcon(string goName, string path){
        if(!string.IsNullOrEmpty(goName)){
            SetIcon(GameObjectPool.Instance.FindComponent<UISprite>(goName), path);
        }
    }

    /// <summary>
    /// enabled defaults to true, so setting an icon also shows the sprite unless false is passed.
    /// </summary>
    public static void SetIcon(UISprite us, string path, bool enabled=true){
        if(us != null){
            us.atlas = GetAtlas(path);
            us.spriteName = GetSpriteName(path);
            us.enabled = enabled;
        }
    }

	public static void SetText (string goName, string text)
	{
		if (!string.IsNullOrEmpty (goName)) {
			SetText (GameObjectPool.Instance.FindComponent<UILabel> (goName), text);
		}
	}

	public static void SetText (UILabel ul, string text)
	{
		if (ul != null) {
			ul.text = text;
		}
	}

	public static void SetColor (string goName, Color color)
	{
		if (!string.IsNullOrEmpty (goName)) {
			SetColor (GameObjectPool.Instance.FindComponent<UISprite> (goName), color);
		}
	}

	/// <summary>
	/// Looks up a UILabel, where SetColor with a name looks up a UISprite.
	/// </summary>
	public static void SetColorLabel (string goName, Color color)
	{
		if (!string.IsNullOrEmpty (goName)) {
			SetColor (GameObjectPool.Instance.FindComponent<UILabel> (goName), color);
		}
	}

	public static void SetColor (UILabel ul, Color color)
	{
		if (ul != null) {
			ul.color = color;
		}
	}

	public static void SetColor (UISprite us, Color color)
	{
		if (us != null) {
			us.color = color;
		}
	}

    public static void SetProgress(string goName, float progress){
        if(!string.IsNullOrEmpty(goName)){
            SetProgress(GameObjectPool.Instance.FindComponent<UISprite>(goName), progress);
        }
    }

    public static void SetProgress(UISprite us, float progress){
        if(us != null){
            us.fillAmount = progress;
        }
    }

    public static void SetEnabled(string goName, bool enabled){
        if(!string.IsNullOrEmpty(goName)){
            // The named object must carry a UIWidget, as the lookup result is used directly.
            GameObjectPool.Instance.FindComponent<UIWidget>(goName).enabled = enabled;
        }
    }

    public static UIAtlas GetAtlas(string path){
        if(!string.IsNullOrEmpty(path)){
            // For ui.icon the atlas is loaded from the path ui.
            return ResManager.LoadComponent<UIAtlas>(path.Split('.')[0]);
        }
        return null;
    }
}
