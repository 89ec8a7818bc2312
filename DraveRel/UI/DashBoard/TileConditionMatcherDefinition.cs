/*
 * Pairs one tile condition matcher with the dashboard position it belongs to; both are set once in
 * the constructor and can't be reassigned from outside.
 */
using DraveRel.Business.Interface;
using DraveRel.UI.DashBoard;
namespace DraveRel.UI.DashBoard
{
	public class TileConditionMatcherDefinition
	{
		public TileConditionMatcher TileConditionMatcher { get; private set; }
		public TilePosition TilePosition { get; private set; }

		public TileConditionMatcherDefinition(TileConditionMatcher tileConditionMatcher, TilePosition tilePosition)
		{
			TileConditionMatcher = tileConditionMatcher;
			TilePosition = tilePosition;
		}
}
}
