/*
 * Declares the metric context_savechanges_count_per_state, a labelled counter whose Prometheus
 * counter is held in the overridden Counter property.
 */
namespace Weltetor.Wildcat.Metrics.Counters;

using Weltetor.Wildcat.Metrics;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;

public class ContextSaveChangesCounterPerState : BaseCounter, IContextSaveChangesCounterPerState
{
    /// <summary>
    /// Unlike the other counters here, this one passes a third argument, the single label name
    /// state, so values are kept apart by that label.
    /// </summary>
    public ContextSaveChangesCounterPerState() : base("context_savechanges_count_per_state", "Total number of AppDbContext SaveChanges per state (Detached, Unchanged, Deleted, Modified, Added)", new[] { "state" })
    {
        
    }

    protected override Prometheus.Counter Counter { get; set; }
}
