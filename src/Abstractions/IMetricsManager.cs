/*
 * Keeps counters and gauges by name. In the tests, GetCounter and GetGauge create a missing metric
 * and return the same instance afterwards, and Increase works on either kind. Initializing an
 * existing name throws ApplicationException, and so do Increase on an unknown name and Decrease or
 * Set on a counter.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Domain.Abstractions.Metrics
{
    public interface IMetricsManager
    {
        ICounter GetCounter(string name, params string[] labels);

        IGauge GetGauge(string name, params string[] labels);

        IMetric? GetMetric(string name);

        void InitializeCounter(string name, string description, params string[] labels);

        void InitializeGauge(string name, string description, params string[] labels);

        void Increase(string name, double increment = 1, params string[] labels);

        void Decrease(string name, double decrement = 1, params string[] labels);

        void Set(string name, double value, params string[] labels);
    }
}
