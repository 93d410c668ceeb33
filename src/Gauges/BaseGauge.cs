/*
 * Wraps one Prometheus gauge, created with or without label names, and passes raise, lower and set
 * calls to it, choosing the labelled series whenever label values are given.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class BaseGauge : IGauge
    {
        protected virtual Prometheus.Gauge Gauge { get; set; }

        public BaseGauge(string name, string desc, params string[] labels)
        {
            if (labels is null || !labels.Any()) Gauge = Prometheus.Metrics.CreateGauge(name, desc);
            else Gauge = Prometheus.Metrics.CreateGauge(name, desc, labels);
        }

        /// <summary>
        /// Label values pair by position with the label names given at construction.
        /// </summary>
        public void Increase(double increment = 1.0, params string[] labels)
        {
            // Unlike the counter, there is no Math.Abs here, so a negative increment lowers the
            // gauge.
            if (labels is not null && labels.Any()) Gauge.WithLabels(labels).Inc(increment);
            else Gauge.Inc(increment);
        }

        public void Decrease(double decrement = 1.0, params string[] labels)
        {
            if (labels is not null && labels.Any()) Gauge.WithLabels(labels).Dec(decrement);
            else Gauge.Dec(decrement);
        }

        public void Set(double value, params string[] labels)
        {
            if (labels is not null && labels.Any()) Gauge.WithLabels(labels).Set(value);
            else Gauge.Set(value);
        }
    }
}
