/*
 * Declares context_savechanges_time, a counter whose help text calls it total SaveChanges time;
 * the base class receives the name and text.
 */
namespace Weltetor.Wildcat.Metrics.Counters;

using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;

public class ContextSaveChangesTime : BaseCounter, IContextSaveChangesTime
{
    public ContextSaveChangesTime() : base("context_savechanges_time", "Total time spent in AppDbContext SaveChanges")
    {
        
    }

    protected override Prometheus.Counter Counter { get; set; }
}
