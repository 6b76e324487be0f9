// Stand-in for NGUI's UIButton (the UI library is not rebuilt): keeps the sprite names of its states.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite { get; set; }
    public string hoverSprite { get; set; }
    public string pressedSprite { get; set; }
    public string disabledSprite { get; set; }
}
