/*
 * Tests each metric class through the interface it implements. Every test drives a metric with a
 * known run of calls, then looks for exact lines, with name, labels and value, in the text a
 * scrape returns. The helpers turn a scrape into lines. The manager tests also check instance
 * reuse and the messages of rejected calls.
 */
using System.Text;
using Weltetor.Wildcat.Domain.Abstractions.Metrics;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Counters;
using Weltetor.Wildcat.Domain.Abstractions.Metrics.Gauges;
using Weltetor.Wildcat.Metrics.Counters;
using Weltetor.Wildcat.Metrics.Gauges;
using Xunit;

namespace Weltetor.Wildcat.Metrics.Tests
{
    /// <summary>
    /// Reads every result as a scrape of the shared default registry would, so each test keeps
    /// to its own metric names or label values.
    /// </summary>
    public class MetricsTests
    {
        /// <summary>
        /// Exports the registry into memory and splits the text on newlines, so each series becomes
        /// one element. GetResult blocks, so the helper can return a plain array.
        /// </summary>
        private static string[] Scrape()
        {
            using var stream = new MemoryStream();
            Prometheus.Metrics.DefaultRegistry.CollectAndExportAsTextAsync(stream).GetAwaiter().GetResult();
            return Encoding.UTF8.GetString(stream.ToArray()).Split('\n');
        }

        /// <summary>
        /// Each expected line must appear whole, so a value printed differently, such as 3.0 for 3,
        /// fails the match.
        /// </summary>
        private static void AssertSeries(params string[] series)
        {
            var lines = Scrape();
            foreach (var line in series) Assert.Contains(line, lines);
        }

        /// <summary>
        /// Increase() adds 1 and Increase(-2) is expected to add 2, giving 3. The labelled counter
        /// takes "a" as the value of its one label, kind.
        /// </summary>
        [Fact]
        public void CounterCountsAbsoluteIncrements()
        {
            ICounter plain = new BaseCounter("test_plain_counter", "Plain counter");
            ICounter labelled = new BaseCounter("test_labelled_counter", "Labelled counter", "kind");

            plain.Increase();
            plain.Increase(-2);
            labelled.Increase(3, "a");

            AssertSeries("test_plain_counter 3", "test_labelled_counter{kind=\"a\"} 3");
        }

        /// <summary>
        /// On the plain gauge, 5 - 2 = 3. On kind "a", the default 1 minus 3 gives -2, showing
        /// gauges go negative. Set(7) on "b" forms a separate series.
        /// </summary>
        [Fact]
        public void GaugeIncreasesDecreasesAndSets()
        {
            IGauge plain = new BaseGauge("test_plain_gauge", "Plain gauge");
            IGauge labelled = new BaseGauge("test_labelled_gauge", "Labelled gauge", "kind");

            plain.Increase(5);
            plain.Decrease(2);
            labelled.Increase(labels: "a");
            labelled.Decrease(3, "a");
            labelled.Set(7, "b");

            AssertSeries("test_plain_gauge 3", "test_labelled_gauge{kind=\"a\"} -2", "test_labelled_gauge{kind=\"b\"} 7");
        }

        /// <summary>
        /// The classes supply their own metric names. Two saves give 2, and each state keeps its
        /// own series. The times sum as 0.25 + 0.5 = 0.75, and two opens minus one close leave one
        /// active context.
        /// </summary>
        [Fact]
        public void ContextMetricsFollowSaveChangesAndContexts()
        {
            IContextSaveChangesCounter saves = new ContextSaveChangesCounter();
            IContextSaveChangesCounterPerState perState = new ContextSaveChangesCounterPerState();
            IContextSaveChangesTime time = new ContextSaveChangesTime();
            IContextActiveGauge active = new ContextActiveGauge();

            saves.Increase();
            saves.Increase();
            perState.Increase(2, "Added");
            perState.Increase(1, "Modified");
            time.Increase(0.25);
            time.Increase(0.5);
            active.Increase();
            active.Increase();
            active.Decrease();

            AssertSeries("context_savechanges_count 2", "context_savechanges_count_per_state{state=\"Added\"} 2",
                "context_savechanges_count_per_state{state=\"Modified\"} 1", "context_savechanges_time 0.75",
                "current_contexts_active 1");
        }

        [Fact]
        public void ExceptionLogCounterCountsExceptions()
        {
            IExceptionLogCounter exceptions = new ExceptionLogCounter();

            exceptions.Increase();

            AssertSeries("exception_logged_count 1");
        }

        /// <summary>
        /// /api/items starts twice, giving 2, and /api/users starts and finishes, giving 0. The
        /// empty path lifts current_requests_total to 3 but gets no endpoint series.
        /// </summary>
        [Fact]
        public void ControllerRequestTracksRequestsInProgress()
        {
            IControllerRequest requests = new ControllerRequest();

            requests.Start("/api/items");
            requests.Start("/api/items");
            requests.Start("/api/users");
            requests.Finish("/api/users");
            requests.Start("");

            AssertSeries("current_requests_total 3", "current_requests{endpoint=\"/api/items\"} 2",
                "current_requests{endpoint=\"/api/users\"} 0");
            Assert.DoesNotContain(Scrape(), line => line.StartsWith("current_requests{endpoint=\"\"}"));
        }

        /// <summary>
        /// Cleanup starts twice, giving 2. Report starts and finishes, and its series still shows
        /// at 0.
        /// </summary>
        [Fact]
        public void QuartzJobGaugeTracksJobsInProgress()
        {
            IQuartzJobGauge jobs = new QuartzJobGague();

            jobs.Start("Cleanup");
            jobs.Start("Cleanup");
            jobs.Start("Report");
            jobs.Finish("Report");

            AssertSeries("current_quartz_jobs{job=\"Cleanup\"} 2", "current_quartz_jobs{job=\"Report\"} 0");
        }

        /// <summary>
        /// The hub series is expected at 2 after two hub Connects, two group Connects and one
        /// Disconnect of each. Joining twice and leaving once leaves Room at 1.
        /// </summary>
        [Fact]
        public void SignalRGaugesTrackConnectionsAndGroups()
        {
            ISignalRHubGauge hubs = new SignalRHubGauge();
            ISignalRGroupGauge groups = new SignalRGroupGauge();

            hubs.Connect("ChatHub");
            hubs.Connect("ChatHub");
            groups.Connect("ChatHub");
            groups.Connect("ChatHub");
            hubs.Disconnect("ChatHub");
            groups.Disconnect("ChatHub");
            groups.Join("Room");
            groups.Join("Room");
            groups.Leave("Room");

            AssertSeries("signalr_hub_connections{hub=\"ChatHub\"} 2", "signalr_hub_group_connections{hub=\"Room\"} 1");
        }

        /// <summary>
        /// Labels passed to GetGauge are label names, and those passed to Set are values. Metrics
        /// created by Get calls are reached by later name-based calls, and GetMetric returns null
        /// for an unknown name.
        /// </summary>
        [Fact]
        public void MetricsManagerKeepsMetricsByName()
        {
            IMetricsManager manager = new MetricsManager();

            manager.InitializeCounter("test_manager_requests", "Requests", "route");
            manager.InitializeGauge("test_manager_queue", "Queue");
            manager.Increase("test_manager_requests", 2, "home");
            manager.Increase("test_manager_queue", 5);
            manager.Decrease("test_manager_queue", 2);
            var workers = manager.GetGauge("test_manager_workers", "pool");
            var ticks = manager.GetCounter("test_manager_ticks");
            manager.Set("test_manager_workers", 4, "main");
            manager.Increase("test_manager_ticks");

            Assert.Same(workers, manager.GetGauge("test_manager_workers", "pool"));
            Assert.Same(ticks, manager.GetCounter("test_manager_ticks"));
            Assert.Null(manager.GetMetric("test_manager_unknown"));
            AssertSeries("test_manager_requests{route=\"home\"} 2", "test_manager_queue 3",
                "test_manager_workers{pool=\"main\"} 4", "test_manager_ticks 1");

            // Held as the class, calls without labels reach the single-label overloads.
            var direct = new MetricsManager();
            direct.InitializeCounter("test_manager_direct_counter", "Direct counter");
            direct.InitializeGauge("test_manager_direct_gauge", "Direct gauge");
            direct.Increase("test_manager_direct_counter");
            // Set 5, the default Decrease of 1, then Increase 2 give 6.
            direct.Set("test_manager_direct_gauge", 5);
            direct.Decrease("test_manager_direct_gauge");
            direct.Increase("test_manager_direct_gauge", 2);

            AssertSeries("test_manager_direct_counter 1", "test_manager_direct_gauge 6");
        }

        /// <summary>
        /// A counter's name used with Decrease or Set gives the same message as a missing gauge. A
        /// second initialization fails even when the kind differs.
        /// </summary>
        [Fact]
        public void MetricsManagerRejectsMissingWrongAndDuplicateMetrics()
        {
            IMetricsManager manager = new MetricsManager();
            manager.InitializeCounter("test_manager_errors", "Errors");

            var missing = Assert.Throws<ApplicationException>(() => manager.Increase("test_manager_missing"));
            var decrease = Assert.Throws<ApplicationException>(() => manager.Decrease("test_manager_errors"));
            var set = Assert.Throws<ApplicationException>(() => manager.Set("test_manager_errors", 1));
            var twice = Assert.Throws<ApplicationException>(() => manager.InitializeGauge("test_manager_errors", "Again"));

            Assert.Equal("Missing metric test_manager_missing", missing.Message);
            Assert.Equal("Missing gauge test_manager_errors", decrease.Message);
            Assert.Equal("Missing gauge test_manager_errors", set.Message);
            Assert.Equal("Metric test_manager_errors already exists", twice.Message);
        }
    }
}
