/*
 * Adds nothing to ICounter; the tests read it as context_savechanges_count.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters
{
    public interface IContextSaveChangesCounter : ICounter
    {
    }
}
