/*
 * The tests read Join and Leave as signalr_hub_group_connections, with the group name in the hub
 * label.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface ISignalRGroupGauge
    {
        void Connect(string group);

        void Disconnect(string group);

        void Join(string group);

        void Leave(string group);
    }
}
