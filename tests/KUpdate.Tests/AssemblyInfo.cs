using Xunit;

// DystrybutorKomunikatow is one shared instance and the windows share one message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
