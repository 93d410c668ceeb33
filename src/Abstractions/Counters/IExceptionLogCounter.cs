/*
 * Adds nothing to ICounter; the tests read it as exception_logged_count.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters
{
    public interface IExceptionLogCounter : ICounter
    {
    }
}
