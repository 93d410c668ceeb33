/*
 * Counts live connections per hub in one gauge labelled hub, raised by Connect and lowered by
 * Disconnect with the same hub name.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class SignalRHubGauge : ISignalRHubGauge
    {
        private readonly BaseGauge _gauge;

        public SignalRHubGauge()
        {
            _gauge = new BaseGauge("signalr_hub_connections", "Number of connections per hub.", "hub");
        }

        public void Connect(string hub)
        {
            _gauge.Increase(1, hub);
        }

        public void Disconnect(string hub)
        {
            _gauge.Decrease(1, hub);
        }
    }
}
