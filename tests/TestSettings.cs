using Xunit;

// The program keeps its sessions in static state (FCommonServer): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
