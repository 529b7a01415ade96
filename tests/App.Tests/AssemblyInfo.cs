// The app keeps global state (singletons, static layouts), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
