// The engine and the game keep static state, so the tests run one at a time (the one switch of the assembly).
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
