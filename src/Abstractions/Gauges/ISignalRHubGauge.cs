/*
 * Each call names a hub; the tests read the result as signalr_hub_connections.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface ISignalRHubGauge
    {
        void Connect(string hub);

        void Disconnect(string hub);
    }
}
