/*
 * Wraps one Prometheus counter, created with or without label names, and adds to it, using the
 * labelled series when label values are given.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;

namespace Weltetor.Wildcat.Metrics.Counters
{
    public class BaseCounter : ICounter
    {
        protected virtual Prometheus.Counter Counter { get; set; }

        public BaseCounter(string name, string desc, params string[] labels)
            : this()
        {
            if (labels is null || labels.Length == 0) Counter = Prometheus.Metrics.CreateCounter(name, desc);
            else Counter = Prometheus.Metrics.CreateCounter(name, desc, labels);
        }

        /// <summary>
        /// Leaves Counter unset, so a subclass must assign it before Increase is called.
        /// </summary>
        protected BaseCounter()
        {

        }

        public void Increase(double increment = 1, params string[] labels)
        {
            // Math.Abs keeps the counter rising: Increase(-3) adds 3.
            if (labels is not null && labels.Any()) Counter.WithLabels(labels).Inc(Math.Abs(increment));
            else Counter.Inc(Math.Abs(increment));
        }
    }
}
