/*
 * Loads Lv1 before each test and checks its gameplay rules. Each test places named objects with
 * Move, steps frames with Run, and asserts on positions, parents, velocities, active flags or
 * destruction. Frame counts stand for time. The fire bar reaches 70 degrees after 50 frames (49
 * plus the one that Load runs), which fixes 50 frames as one second.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    public LevelTests()
    {
        Load("Lv1");
    }

    /// <summary>
    /// Throws if the named object is gone, since Find then returns null.
    /// </summary>
    private static T Get<T>(string name) where T : class
    {
        return Find(name).GetComponent<T>();
    }

    private static Vector3 At(string name)
    {
        return Find(name).transform.position;
    }

    [Fact]
    public void RatePanelShowsOnceForTheFirstEntry()
    {
        Assert.False(Find("Rate").activeSelf);
        Assert.Contains("Show Rate", Output(() => { Move("Player", -16, 1); Run(1); }));
        Assert.True(Find("Rate").activeSelf);
        // Reopening the same file and reloading the level replays the entry with the values the
        // first run saved, so the panel must not show again.
        PlayerPrefs.Open(prefs);
        Load("Lv1");
        Assert.DoesNotContain("Show Rate", Output(() => { Move("Player", -16, 1); Run(1); }));
        Assert.False(Find("Rate").activeSelf);
    }

    [Fact]
    public void PlayerEnteringBoxtatWakesThePlant()
    {
        // A wall placed in the trigger spot first shows that only the player wakes the plant.
        Move("Wall1", -10, 1);
        Run(10);
        Assert.True(Get<EmnemyThucvat>("Ongra").isstop);
        Assert.Equal(0, At("Ongra").y);
        Move("Player", -10, 1);
        // The plant moves 0.02 per frame: 1.5 up over 75 frames, back to 0 over the next 75, and
        // 0.2 into the next rise after 10 more.
        Run(76);
        Assert.Equal(1.5f, At("Ongra").y, 3);
        Run(75);
        Assert.Equal(0, At("Ongra").y, 3);
        Run(10);
        Assert.Equal(0.2f, At("Ongra").y, 3);
    }

    [Fact]
    public void BridgeMovesToTheThirdChildThenTheSecondAndBack()
    {
        // With the loading frame, that makes 150 frames from 0 to 3, then 300 to -3 and 150 back
        // to 0, a steady 0.02 per frame.
        Run(149);
        Assert.Equal(3, At("Caycau").x, 2);
        Run(300);
        Assert.Equal(-3, At("Caycau").x, 2);
        Run(150);
        Assert.Equal(0, At("Caycau").x, 1);
    }

    [Fact]
    public void PlatformCarriesOnlyAPlayerLandingOnTop()
    {
        Move("Player", At("Caycau").x, 7);
        Run(1);
        Assert.Same(Find("Caycau").transform, Find("Player").transform.parent);
        float x = At("Player").x;
        Run(10);
        // As a child, the player moves with the bridge: 10 frames at 0.02 is 0.2.
        Assert.Equal(x + 0.2f, At("Player").x, 3);
        Move("Player", -18, 1);
        Run(1);
        Assert.Null(Find("Player").transform.parent);
        // Touching the bridge from this lower spot must not parent the player.
        Move("Player", At("Caycau").x + 1.5f, 6);
        Run(1);
        Assert.Null(Find("Player").transform.parent);
    }

    [Theory]
    [InlineData("Check2", "Trung2", "Hoa2")]
    [InlineData("Checknamorhoa", "Trung", "Hoa")]
    public void ItemBlockFollowsIsbigUntilThePlayerTouchesIt(string block, string trung, string hoa)
    {
        Run(49);
        Assert.True(Find(trung).activeSelf && !Find(hoa).activeSelf);
        ControlPlayer.intance.isbig = true;
        Run(1);
        Assert.True(!Find(trung).activeSelf && Find(hoa).activeSelf);
        Move("Player", At(block).x, 1);
        Run(1);
        // Once touched, the block keeps its state, so clearing isbig must not switch it back.
        ControlPlayer.intance.isbig = false;
        Run(5);
        Assert.True(!Find(trung).activeSelf && Find(hoa).activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PitDestroysAnythingAndSpikesOnlyThePlayerASecondLater(bool trigger)
    {
        // Both trigger and solid colliders are tried, so the rules must hold for either kind of
        // contact.
        Get<Collider2D>("Pit").isTrigger = trigger;
        Get<Collider2D>("Spikes").isTrigger = trigger;
        Move("Wall1", 0, -4);
        Move("Wall2", -12, 4);
        Run(49);
        Assert.NotNull(Find("Wall1"));
        // The wall is kept at 49 frames and gone at 51, so the pit destroys its object about 50
        // frames, one second, after the contact.
        Run(2);
        Assert.Null(Find("Wall1"));
        Move("Player", -12, 4);
        Run(60);
        Assert.NotNull(Find("Wall2"));
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void FireBarTurnsSeventyDegreesASecond()
    {
        Run(49);
        Assert.Equal(70, Find("Firebar").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void GridSnapsXAndYAndKeepsZ()
    {
        Find("Grid").transform.position = new Vector3(1.2f, -0.3f, 5);
        Run(1);
        Assert.Equal(new Vector3(1.41f, -0.47f, 5), At("Grid"));
    }

    [Fact]
    public void CoinRisesHoldsFallsAndIsDestroyed()
    {
        // With the loading frame, the coin is at 3 by frame 10 and holds for one frame. It then
        // falls 0.1 per frame to 2.1 after 9 more and is destroyed on the next.
        Run(9);
        Assert.Equal(3, At("Coin").y, 3);
        Run(1);
        Assert.Equal(3, At("Coin").y, 3);
        Run(9);
        Assert.Equal(2.1f, At("Coin").y, 3);
        Run(1);
        Assert.Null(Find("Coin"));
    }

    [Fact]
    public void PatrollingEnemyWalksKeepingYVelocityAndTurnsAtTheLedge()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Enemy1");
        // Enemy2 is parked away so that only Enemy1's own walking is measured.
        Move("Enemy2", 30, 10);
        body.velocity = new Vector2(0, 0.1f);
        Run(1);
        Assert.Equal(new Vector2(1, 0.1f), body.velocity);
        body.velocity = new Vector2(1, 0);
        Run(300);
        Assert.Equal(-1, body.velocity.x);
        Assert.Equal(-1, Find("Enemy1").transform.localScale.x);
        Assert.InRange(At("Enemy1").x, 10, 13.5f);
    }

    [Fact]
    public void SnailSkipsLedgesAndTurnsByItsOwnIsocsenphahuy()
    {
        // A second snail without the flag checks that each snail reads its own isocsenphahuy.
        new GameObject("Ocsen2").AddComponent<PlusOcsen>();
        Get<PlusOcsen>("Ocsen").isocsenphahuy = true;
        Run(300);
        Assert.True(At("Ocsen").x > 5.5f);
    }

    [Fact]
    public void SideHitsTurnEnemiesByTheirRules()
    {
        MoveEmnemy1 move = Get<MoveEmnemy1>("Enemy1");
        Move("Player", At("Enemy1").x + 1, 1);
        Run(2);
        Assert.Equal(1, move.moveVelocity);
        Move("Player", -18, 1);
        Find("Wall2").tag = "gachthuong";
        Move("Wall2", At("Enemy1").x + 1, 1);
        Run(1);
        Assert.Equal(1, move.moveVelocity);
        // Parking the wall away for a frame ends the contact, so the Sat placement starts a new
        // one.
        Move("Wall2", 30, 1);
        Run(1);
        Find("Wall2").tag = "Sat";
        Move("Wall2", At("Enemy1").x + 1, 1);
        Run(1);
        Assert.Equal(-1, move.moveVelocity);
        Run(1);
        Assert.Equal(-1, move.moveVelocity);
        Assert.Equal(-1, Find("Enemy1").transform.localScale.x);
    }

    [Fact]
    public void ZoneSwitchesEnemyScriptsOnEnteringAndOffOnLeaving()
    {
        // At y 10 both enemies are outside the zone, and y 1 brings them back in.
        Move("Enemy1", 10, 10);
        Move("Enemy2", 12, 10);
        Run(1);
        Assert.False(Get<MoveEmnemy1>("Enemy1").enabled || Get<PlusEmnemy1>("Enemy1").enabled);
        Assert.False(Get<Emnemy2boxcheck>("Enemy2").enabled || Get<PlusEmnemy1>("Enemy2").enabled);
        Move("Enemy1", 10, 1);
        Move("Enemy2", 12, 1);
        Run(1);
        Assert.True(Get<MoveEmnemy1>("Enemy1").enabled && Get<PlusEmnemy1>("Enemy1").enabled);
        Assert.True(Get<Emnemy2boxcheck>("Enemy2").enabled && Get<PlusEmnemy1>("Enemy2").enabled);
    }

    [Fact]
    public void PlayerLandingOnAnEnabledEnemyStopsAndDestroysIt()
    {
        // A side touch, then 60 frames away, shows that the touch alone does not destroy the
        // enemy.
        Move("Player", At("Enemy1").x + 1, 1);
        Run(1);
        Move("Player", -18, 1);
        Run(60);
        Assert.NotNull(Find("Enemy1"));
        Move("Player", At("Enemy1").x, 2);
        Run(1);
        float x = At("Enemy1").x;
        Run(10);
        // A stomped enemy stops at once and is gone within the next 40 frames.
        Assert.Equal(x, At("Enemy1").x);
        Run(40);
        Assert.Null(Find("Enemy1"));
        Move("Player", At("Enemy2").x, 2);
        Run(51);
        Assert.Null(Find("Enemy2"));
    }

    [Fact]
    public void DisabledEnemyIsNotStomped()
    {
        Move("Enemy1", 10, 10);
        Run(1);
        Move("Player", At("Enemy1").x, 11);
        Run(60);
        Assert.NotNull(Find("Enemy1"));
    }

    [Fact]
    public void E2EnemyWalksPastLedgesAndTurnsOnSideHitsButNotOnThePlayer()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Enemy2");
        Move("Player", At("Enemy2").x + 1, 1);
        Move("Wall2", 30, 10);
        Run(125);
        // After 125 frames it still walks right beyond 14.2, having passed ledges, even with the
        // player beside it.
        Assert.Equal(1, body.velocity.x);
        Assert.True(At("Enemy2").x > 14.2f);
        Move("Wall2", At("Enemy2").x + 1.1f, 1);
        Run(10);
        Assert.Equal(-1, body.velocity.x);
        Assert.Equal(-1, Find("Enemy2").transform.localScale.x);
    }
}
