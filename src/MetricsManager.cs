/*
 * Keeps a registry of named counters and gauges and routes update calls to them by name. Metrics
 * are added explicitly through the Initialize methods, or lazily through GetCounter and GetGauge,
 * which create a generic one on first request. The Increase, Decrease and Set methods only look
 * metrics up and throw ApplicationException when the name is absent or the kind does not fit, so a
 * metric must be registered before it is updated.
 */
using System.Collections.Concurrent;
using Weltetor.Wildcat.Domain.Abstractions.Metrics;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;
using Weltetor.Wildcat.Metrics.Counters;
using Weltetor.Wildcat.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics
{
    public class MetricsManager : IMetricsManager
    {
        /// <summary>
        /// Keyed by metric name; it is concurrent, so lookups run without the lock that guards
        /// creation.
        /// </summary>
        private IDictionary<string, IMetric> _metrics;

        public MetricsManager()
        {
            _metrics = new ConcurrentDictionary<string, IMetric>();
        }

        /// <summary>
        /// A call with exactly one label string binds to this overload rather than the params one,
        /// since C# prefers the normal form; a null label means no labels.
        /// </summary>
        [Obsolete]
        public void Decrease(string name, double decrement = 1, string label = null)
        {
            // A missing name and a counter under that name both end in this same exception.
            if (GetMetric(name) is not IGauge gauge) throw new ApplicationException($"Missing gauge {name}");
            gauge.Decrease(decrement, label is null ? [] : [label]);
        }

        public void Decrease(string name, double decrement = 1, params string[] labels)
        {
            if (GetMetric(name) is not IGauge gauge) throw new ApplicationException($"Missing gauge {name}");
            gauge.Decrease(decrement, labels);
        }

        /// <summary>
        /// Looks up the name, and if it is absent, locks and looks up again before creating, so
        /// only one caller in this method adds the name; labels are used only by the creating call.
        /// </summary>
        public ICounter GetCounter(string name, params string[] labels)
        {
            IMetric? metric = GetMetric(name);

            if (metric is null)
            {
                lock (_metrics)
                {
                    metric = GetMetric(name);
                    // If the name holds a gauge, the as cast yields null rather than throwing.
                    if (metric is not null) return metric as ICounter;

                    metric = new BaseCounter(name, $"Generic counter for {name}", labels);
                    _metrics.Add(name, metric);
                }
            }

            return metric as ICounter;
        }

        public IGauge GetGauge(string name, params string[] labels)
        {
            IMetric? metric = GetMetric(name);

            if (metric is null)
            {
                lock (_metrics)
                {
                    metric = GetMetric(name);
                    if (metric is not null) return metric as IGauge;

                    metric = new BaseGauge(name, $"Generic gauge for {name}", labels);
                    _metrics.Add(name, metric);
                }
            }

            return metric as IGauge;
        }

        /// <summary>
        /// Returns null for unknown names instead of throwing.
        /// </summary>
        public IMetric? GetMetric(string name)
        {
            return _metrics.TryGetValue(name, out var metric) ? metric : null;
        }

        [Obsolete]
        public void Increase(string name, double increment = 1, string label = null)
        {
            var metric = GetMetric(name);
            if (metric is null) throw new ApplicationException($"Missing metric {name}");
            // Counters are tried first; BaseCounter takes the absolute value, while a gauge takes
            // a negative increment as a drop.
            if (metric is ICounter counter)
            {
                counter.Increase(increment, label is null ? [] : [label]);
                return;
            }
            if (metric is IGauge gauge)
            {
                gauge.Increase(increment, label is null ? [] : [label]);
                return;
            }
            // Reached only by an IMetric that is neither a counter nor a gauge.
            throw new ApplicationException($"Metric with type {metric.GetType().Name} is not supported");
        }

        public void Increase(string name, double increment = 1, params string[] labels)
        {
            var metric = GetMetric(name);
            if (metric is null) throw new ApplicationException($"Missing metric {name}");
            if (metric is ICounter counter)
            {
                counter.Increase(increment, labels);
                return;
            }
            if (metric is IGauge gauge)
            {
                gauge.Increase(increment, labels);
                return;
            }
            throw new ApplicationException($"Metric with type {metric.GetType().Name} is not supported");
        }

        public void InitializeCounter(string name, string description, params string[] labels)
        {
            // Any existing metric with this name blocks it, whatever its kind.
            if (_metrics.ContainsKey(name)) throw new ApplicationException($"Metric {name} already exists");

            _metrics.Add(name, new BaseCounter(name, description, labels));
        }

        public void InitializeGauge(string name, string description, params string[] labels)
        {
            if (_metrics.ContainsKey(name)) throw new ApplicationException($"Metric {name} already exists");

            _metrics.Add(name, new BaseGauge(name, description, labels));
        }

        [Obsolete]
        public void Set(string name, double value, string label = null)
        {
            if (GetMetric(name) is not IGauge gauge) throw new ApplicationException($"Missing gauge {name}");
            gauge.Set(value, label is null ? [] : [label]);
        }

        public void Set(string name, double value, params string[] labels)
        {
            if (GetMetric(name) is not IGauge gauge) throw new ApplicationException($"Missing gauge {name}");
            gauge.Set(value, labels);
        }
    }
}
