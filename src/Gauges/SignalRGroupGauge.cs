/*
 * Keeps two gauges: Connect and Disconnect move the per-hub connection count, and Join and Leave
 * move the per-group count, and each pair must balance with the same name.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class SignalRGroupGauge : ISignalRGroupGauge
    {
        private readonly BaseGauge _gauge;
        private readonly BaseGauge _connectionsGauge;

        public SignalRGroupGauge()
        {
            _gauge = new BaseGauge("signalr_hub_group_connections", "Number of connections per group.", "hub");
            // Same metric name and label name as the gauge in SignalRHubGauge.
            _connectionsGauge = new BaseGauge("signalr_hub_connections", "Number of connections per hub.", "hub");
        }

        public void Connect(string group)
        {
            _connectionsGauge.Increase(labels: group);
        }

        public void Disconnect(string group)
        {
            _connectionsGauge.Decrease(labels: group);
        }

        public void Join(string group)
        {
            // The group name is recorded under the label named hub.
            _gauge.Increase(labels: group);
        }

        public void Leave(string group)
        {
            _gauge.Decrease(labels: group);
        }
    }
}
