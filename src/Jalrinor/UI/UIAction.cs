/*
 * Kinds of UI action: panels, popups, opening a scene, or custom.
 */
namespace Jalrinor.UI
{
    public enum UIAction
    {
        Custom,
        ShowPanel,
        HidePanel,
        ShowPopup,
        HidePopup,
        OpenScene,
    }
}
