/*
 * Label values go by position, matching the label names the counter was created with.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters
{
    public interface ICounter : IMetric
    {
        void Increase(double increment = 1, params string[] labels);
    }
}
