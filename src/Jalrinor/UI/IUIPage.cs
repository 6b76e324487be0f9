/*
 * Paged content that reports its page count and current page, steps either way, and links to an
 * indicator.
 */
namespace Jalrinor.UI
{
    public interface IUIPage
    {
        int PageCount();

        int CurrentPage();

        void Next();

        void Last();

        void SetIndicator(IUIIndicator indicator);

        IUIIndicator GetIndicator();
    }
}
