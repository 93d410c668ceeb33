/*
 * Declares the metric context_savechanges_count with its help text for the base class; the
 * overridden Counter property holds its Prometheus counter.
 */
namespace Weltetor.Wildcat.Metrics.Counters;

using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;

public class ContextSaveChangesCounter : BaseCounter, IContextSaveChangesCounter
{
    public ContextSaveChangesCounter() : base("context_savechanges_count", "Total number of AppDbContext SaveChanges")
    {
        
    }

    protected override Prometheus.Counter Counter { get; set; }
}
