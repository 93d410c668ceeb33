/*
 * Adds nothing to IGauge; the tests read it as current_contexts_active.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface IContextActiveGauge : IGauge
    {
    }
}
