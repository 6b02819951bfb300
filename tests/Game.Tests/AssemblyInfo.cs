// The frame loop, the address setting and the game's singletons are shared statics: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
