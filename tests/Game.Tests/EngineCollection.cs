using Xunit;

namespace Game.Tests
{
	/// <summary>Tests that use the engine stand-in's global state run one at a time.</summary>
	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection { }
}
