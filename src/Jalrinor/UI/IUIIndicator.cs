/*
 * Page indicator linked both ways with an IUIPage through SetPage and SetIndicator.
 */
namespace Jalrinor.UI
{
    public interface IUIIndicator
    {
        void SetPage(IUIPage page);

        IUIPage GetPage();

        void Refresh();
    }
}
