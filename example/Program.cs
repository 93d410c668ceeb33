// Plays the application's part: hands out each metric through its interface, drives it with a
// few calls, then prints what a Prometheus scrape of the application would read.
using Weltetor.Wildcat.Domain.Abstractions.Metrics;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;
using Weltetor.Wildcat.Metrics;
using Weltetor.Wildcat.Metrics.Counters;
using Weltetor.Wildcat.Metrics.Gauges;

// Creates one instance of every metric class, records a short run of activity against each, and
// writes the default registry as Prometheus text to standard output. Suppressing the default
// metrics first keeps the process and runtime series out of that output.
Prometheus.Metrics.SuppressDefaultMetrics();

IContextSaveChangesCounter saveChanges = new ContextSaveChangesCounter();
IContextSaveChangesCounterPerState saveChangesPerState = new ContextSaveChangesCounterPerState();
IContextSaveChangesTime saveChangesTime = new ContextSaveChangesTime();
IContextActiveGauge activeContexts = new ContextActiveGauge();
IExceptionLogCounter exceptions = new ExceptionLogCounter();
IControllerRequest requests = new ControllerRequest();
IQuartzJobGauge jobs = new QuartzJobGague();
ISignalRHubGauge hubs = new SignalRHubGauge();
ISignalRGroupGauge groups = new SignalRGroupGauge();
IMetricsManager manager = new MetricsManager();

// This Increase and the Decrease further down bring the active-context gauge back to zero.
activeContexts.Increase();
saveChanges.Increase();
// The second argument is the state label value, so Added and Modified form separate series.
saveChangesPerState.Increase(2, "Added");
saveChangesTime.Increase(0.12);
saveChanges.Increase();
saveChangesPerState.Increase(1, "Modified");
saveChangesTime.Increase(0.03);
activeContexts.Decrease();
exceptions.Increase();
// Only /api/customers finishes, so /api/orders remains counted as in progress.
requests.Start("/api/orders");
requests.Start("/api/customers");
requests.Finish("/api/customers");
jobs.Start("NightlyCleanup");
hubs.Connect("NotificationHub");
groups.Join("Admins");
manager.InitializeGauge("queue_length", "Number of messages waiting in the queue");
manager.Set("queue_length", 5);
manager.GetCounter("emails_sent").Increase(3);

await Prometheus.Metrics.DefaultRegistry.CollectAndExportAsTextAsync(Console.OpenStandardOutput());
