/*
 * Counts requests in progress in two gauges, one overall and one labelled by endpoint; each Start
 * must be followed by a Finish with the same path or the gauges stay raised.
 */
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;

namespace Weltetor.Wildcat.Metrics.Gauges
{
    public class ControllerRequest : IControllerRequest
    {
        private BaseGauge _requestsGauge;
        private BaseGauge _requestsEndpointsGauge;

        public ControllerRequest()
        {
            _requestsGauge = new("current_requests_total", "Number of requests currently in progress.");
            _requestsEndpointsGauge = new("current_requests", "Number of requests currently in progress.", "endpoint");
        }

        public void Start(string path)
        {
            _requestsGauge.Increase();
            // A null or empty path counts only in the overall gauge, so the endpoint series can
            // sum to less than the total.
            if (!string.IsNullOrEmpty(path)) _requestsEndpointsGauge.Increase(1, path);
        }

        public void Finish(string path)
        {
            _requestsGauge.Decrease();
            if (!string.IsNullOrEmpty(path)) _requestsEndpointsGauge.Decrease(1, path);
        }
    }
}
