/*
 * Start and Finish pair up by path; in the tests an empty path still counts toward the total.
 */
namespace Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges
{
    public interface IControllerRequest
    {
        void Start(string path);

        void Finish(string path);
    }
}
