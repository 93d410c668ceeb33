/*
 * Declares current_contexts_active as a gauge rather than a counter, since a Prometheus gauge can
 * fall as well as rise.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class ContextActiveGauge : BaseGauge, IContextActiveGauge
    {
        public ContextActiveGauge() : base("current_contexts_active", "Number of current active contexts")
        {
            
        }

        protected override Prometheus.Gauge Gauge { get; set; }
    }
}
