/*
 * Gauges may fall below zero; Set overwrites the value for the given label values.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface IGauge : IMetric
    {
        void Increase(double increment = 1.0, params string[] labels);

        void Decrease(double decrement = 1.0, params string[] labels);

        void Set(double value, params string[] labels);
    }
}
