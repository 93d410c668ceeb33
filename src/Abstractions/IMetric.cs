/*
 * A marker shared by counters and gauges, so GetMetric can return either kind.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics
{
    public interface IMetric
    {
    }
}
