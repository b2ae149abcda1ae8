using Xunit;

// The program's state is static (CUSB, Message, Public): test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
