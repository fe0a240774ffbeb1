/*
 * Checks the board's hazards and pickups. A spike appears at a score milestone and costs a heart
 * when the cube rolls onto it. Coins appear on free tiles and either pay out once when collected
 * or vanish after about ten seconds. Each test runs an arcade game with saved hearts so that
 * explosions don't end it, and finds these objects by type.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
	static PlatesProcessor Pp => PlatesProcessor.platesProcScr;

	[Fact]
	public void AtEachScoreMilestoneASpikeComesAndHitsThePlayerOnIt()
	{
		Play.Start("Heart%20Count=1");
		Board.Arcade();
		// 19 catches bring no spike; the 20th brings one, and the milestone list then holds only
		// "40".
		for (int i = 0; i < 19; i++) Board.CatchOne();
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<SpikeHazardScript>());
		Board.CatchOne();
		Play.Do("wait 0.1");
		var spike = Assert.Single(UnityEngine.Object.FindObjectsOfType<SpikeHazardScript>());
		Assert.Equal(new[] { "40" }, GameController.gameCntrlScr.spikeHazardScoreMilestones);
		// The heart goes 2.5 s after the cube rolls onto the spike, and the cube is then
		// invincible. Re-clicking the arcade button leaves the one spike.
		Board.RollTo(spike.transform.position.x, spike.transform.position.z);
		Assert.Equal("1", HeartCountScript.ptr.heartText.text);
		Play.Do("wait 2.5");
		Assert.Equal("0", HeartCountScript.ptr.heartText.text);
		Assert.True(CubeRoll.ptr.isInvincible);
		Play.Do("click GameController.ArcadeButton");
		Assert.Single(UnityEngine.Object.FindObjectsOfType<SpikeHazardScript>());
	}

	[Fact]
	public void CoinsAppearOnFreeTilesToBeCollectedOrToGo()
	{
		Play.Start("Heart%20Count=9");
		Board.Arcade();
		while (UnityEngine.Object.FindObjectsOfType<CoinCreator>().Length == 0 && Time.time < 30) Play.Do("wait 0.1");
		var coin = Assert.Single(UnityEngine.Object.FindObjectsOfType<CoinCreator>());
		int tile = Board.Tile(coin.transform.position);
		// The coin's tile counts as occupied, not free, and a fade effect stands on the same spot.
		Assert.Contains(tile, Pp.occList);
		Assert.DoesNotContain(tile, Pp.list);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<CoinFadeAppearObjDestroy>(), f => f.transform.position == coin.transform.position);
		Vector3 at = coin.transform.position;
		Board.RollTo(at.x, at.z);
		Assert.Equal("1", ScoreProcessor.scoreProcScr.coins.text);
		Assert.False(coin.gameObject.activeSelf);
		Assert.Single(Pp.list, t => t == tile);
		Assert.DoesNotContain(tile, Pp.occList);
		// Rolling away and back onto the spot pays nothing more.
		Play.Do("key " + Board.Next().key + " 0.1", "wait 0.3");
		Board.RollTo(at.x, at.z);
		Assert.Equal("1", ScoreProcessor.scoreProcScr.coins.text);

		Play.Start("Heart%20Count=9");
		Board.Arcade();
		while (UnityEngine.Object.FindObjectsOfType<CoinCreator>().Length == 0 && Time.time < 30) Play.Do("wait 0.02");
		coin = Assert.Single(UnityEngine.Object.FindObjectsOfType<CoinCreator>());
		tile = Board.Tile(coin.transform.position);
		float since = Time.time;
		while (coin.gameObject.activeSelf && Time.time < since + 12) Play.Do("wait 0.02");
		Assert.InRange(Time.time - since, 9.9f, 10.1f);
		Assert.Contains(tile, Pp.list);
		Assert.Equal("0", ScoreProcessor.scoreProcScr.coins.text);
	}
}
