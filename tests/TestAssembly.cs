using Xunit;

// The program keeps app-wide state in statics (Globals, ServiceLocator, the logger): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
