/*
 * Marks a class as an event that is posted through EventManager.
 */
namespace Jalrinor.Events
{
    public interface IEvent
    {
    }
}
