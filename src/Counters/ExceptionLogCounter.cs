namespace Weltetor.Wildcat.Metrics.Counters;

using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;

/// <summary>
/// Passes the name exception_logged_count and its help text to the base class; the Counter property
/// holds the Prometheus counter.
/// </summary>
public class ExceptionLogCounter : BaseCounter, IExceptionLogCounter
{
    public ExceptionLogCounter() : base("exception_logged_count", "Total number of exception logged with serilog")
    {
        
    }

    protected override Prometheus.Counter Counter { get; set; }
}
