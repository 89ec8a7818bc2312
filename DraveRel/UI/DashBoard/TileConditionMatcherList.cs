/*
 * Builds a fixed, ordered set of matcher definitions once per instance and exposes it only through
 * enumeration, so callers see the entries in exactly the order written in the constructor. The Top
 * entries come first and the Bottom entries follow. The job offer and refer-a-friend matchers
 * appear in both groups, each with its own separate instance.
 */
using System.Collections;
using System.Collections.Generic;
using DraveRel.Business.Implementation.TileConditionMatchers;
namespace DraveRel.UI.DashBoard
{
	/// <summary>
	/// Tile types ordered by rank and condition displaying tile
	/// </summary>
	public class TileConditionMatcherList : IEnumerable<TileConditionMatcherDefinition>
	{
		/// <summary>
		/// Filled only in the constructor and never changed afterwards; readonly stops the field
		/// being reassigned, not the list being modified.
		/// </summary>
		readonly List<TileConditionMatcherDefinition> _conditionMatchers;

		public TileConditionMatcherList()
		{
			// The order of this initializer is the order enumeration yields, so moving an entry
			// changes its rank within its position group.
			_conditionMatchers = new List<TileConditionMatcherDefinition>
			{
				new TileConditionMatcherDefinition(new DisabledCandidateTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new UserOutOfRangeTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new CheckInTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new CheckoutTileContitionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new RSVPTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new OnGoingShiftConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new ShiftPrepTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new ShiftInminentTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new PayrollTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new JobOfferTileConditionMatcher(), TilePosition.Top),
				new TileConditionMatcherDefinition(new ReferAFriendTileConditionMatcher(), TilePosition.Top),

				new TileConditionMatcherDefinition(new USComplainceTileConditionMatcher(), TilePosition.Bottom),
				new TileConditionMatcherDefinition(new PaymentMethodTileConditionMatcher(), TilePosition.Bottom),
				new TileConditionMatcherDefinition(new JobOfferTileConditionMatcher(), TilePosition.Bottom),
				new TileConditionMatcherDefinition(new ProfileTileConditionMatcher(), TilePosition.Bottom),
				new TileConditionMatcherDefinition(new ReferAFriendTileConditionMatcher(), TilePosition.Bottom)
			};

		}

		/// <summary>
		/// Delegates to the list, so each call starts a fresh pass over the entries in their stored
		/// order.
		/// </summary>
		public IEnumerator<TileConditionMatcherDefinition> GetEnumerator() => _conditionMatchers.GetEnumerator();
		/// <summary>
		/// The non-generic interface also needs an enumerator; it reuses the same list so both ways
		/// of iterating agree.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() => _conditionMatchers.GetEnumerator();
	}
}
