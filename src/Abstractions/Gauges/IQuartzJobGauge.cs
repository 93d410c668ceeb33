/*
 * Start and Finish raise and lower one series per job name.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface IQuartzJobGauge
    {
        void Start(string job);

        void Finish(string job);
    }
}
