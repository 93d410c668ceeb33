/*
 * Counts running jobs per job label in one gauge; each Start needs a Finish with the same job name
 * to bring that job's series back down.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class QuartzJobGague : IQuartzJobGauge
    {
        private BaseGauge _gauge;

        public QuartzJobGague()
        {
            _gauge = new BaseGauge("current_quartz_jobs", "Number of quartz jobs currently in progress.", "job");
        }

        public void Start(string job)
        {
            _gauge.Increase(1, job);
        }

        public void Finish(string job)
        {
            _gauge.Decrease(1, job);
        }
    }
}
