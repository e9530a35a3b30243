using Xunit;

// Units, FilesService and the services hold static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
