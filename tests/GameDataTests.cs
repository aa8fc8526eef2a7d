/*
 * Pins GameData's bet rules to fixed examples, including next_bet wrapping back to 2 from 200 and
 * 300.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameDataTests
{
	[Fact]
	public void BetRules()
	{
		Assert.Equal(10f, GameData.next_bet(2, 2));
		Assert.Equal(20f, GameData.next_bet(10, 2));
		Assert.Equal(2f, GameData.next_bet(200, 2));
		Assert.Equal(2f, GameData.next_bet(300, 2));
		Assert.Equal(200f, GameData.next_bet(6, 2));
		Assert.Equal(0, GameData.max_lines(0));
		Assert.Equal(3, GameData.max_lines(7));
		Assert.Equal(600f, GameData.bet_by_num_and_levelup(9, 1));
	}
}
