/*
 * Covers the edge cases and branches beneath the features: ties and backing up in bests, the order
 * of new-best celebrations, weapons with no ammo, combo timing, the special's price and target
 * rules and its reach, background wrapping, the order of promo flags, sale pack texts, and a
 * double coin with no ad ready. Several tests preset statics or flags so a branch can be reached
 * without playing up to it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void BestsCountATieAndBackingUpPastTheStartGivesZero()
    {
        // The bests are preset to 10 and 3, so the run's single kill (10 points) ties the best
        // score and still sets the new-best flag. Dying at x = -2 shows "0m", leaves the stored
        // best at 3 and clears the distance flag.
        Data.NewBestScore(10);
        Data.NewBestDistance(3);
        StartRun();
        Foe("EnemyNormalManager", -2);
        Attack();
        Player.pos = -2;
        Hit(5);
        Assert.Equal(1, Player2D.checkNewBestScore);
        Assert.Equal(0, Player2D.checkNewBestDistance);
        Assert.Equal(("0m", "3m"), (Player.DistanceTex.text, Player.BestDistanceTex.text));
        Assert.Equal(3, Data.BestDistance);
    }

    [Fact]
    public void NewBestCelebratesEachFlagAndHoldsTheDistanceBackAfterTheScore()
    {
        StartRun();
        Hit(5);
        Do("wait 1.6");
        LevelManager level = LevelManager.THIS;
        Animator score = level.NewBestScore.GetComponent<Animator>(), distance = level.NewBestDistance.GetComponent<Animator>();
        // NewBest is called by hand for all four flag pairs, with animators and recorded sounds
        // reset each round. A score best celebrates at once; a distance best starts at once only
        // when there is no score best, and otherwise starts within 0.55 s. One NewBest sound plays
        // per flag set.
        foreach ((int s, int d) in new[] { (1, 1), (0, 1), (1, 0), (0, 0) })
        {
            score.SetBool("Running", false);
            distance.SetBool("Running", false);
            SoundController.Sound.audiosource.Played.Clear();
            Player2D.checkNewBestScore = s;
            Player2D.checkNewBestDistance = d;
            level.NewBest();
            Assert.Equal(s == 1, score.GetBool("Running"));
            Assert.Equal(d == 1 && s == 0, distance.GetBool("Running"));
            Do("wait 0.55");
            Assert.Equal(d == 1, distance.GetBool("Running"));
            Assert.Equal(s + d, Played("NewBest"));
        }
    }

    [Fact]
    public void RifleAndBombWithoutAmmoOnlyBuzzButStillCoolDown()
    {
        StartRun();
        GameObject foe = Foe("EnemyNormalManager", -2);
        // With no ammo, each weapon's two quick clicks buzz only once, so the second click falls
        // inside a cooldown; a click after 1.2 s buzzes again. The weapon name labels the failing
        // assertion.
        foreach (string weapon in new[] { "Rifle", "Bomb" })
        {
            Do("click 1MainScene/SwapWeapon");
            SoundController.Sound.audiosource.Played.Clear();
            Do("click 1MainScene/AttackBtn", "click 1MainScene/AttackBtn");
            Assert.Equal(1, Played("DisactiveButtonSound"));
            Assert.False(Get<Image>("1MainScene/AttackBtn/Progress/Icon").enabled, weapon);
            Do("wait 1.2", "click 1MainScene/AttackBtn");
            Assert.Equal(2, Played("DisactiveButtonSound"));
        }
        // With no ammo nothing fired: the foe lives, the third weapon never animated and both
        // counts stay 0.
        Assert.True(foe);
        Assert.Null(Get<Animator>("Player/PlayerWeapon3").CurrentState);
        Assert.Equal((0, 0), (Data.Bullets, Data.Bombs));
    }

    [Fact]
    public void ComboNeedsAChainAndPaidSpecialKillsDoNotCharge()
    {
        StartRun();
        Foe("EnemyNormalManager", -2);
        Foe("EnemyNormalManager", -1.5f);
        // Kills 3 s apart show no combo label but both count toward the charge, which reaches 2.
        Attack();
        Do("wait 3");
        Attack();
        Assert.Equal(string.Empty, Text("1MainScene/Combo/Label"));
        Assert.Equal(2, Player2D.CountEnemyDie);
        // The paid special kills the foe at 5, yet the counter stays 2, so its kills do not charge
        // the special weapon.
        Data.AddCoins(200);
        GameObject foe = Foe("EnemyNormalManager", 5);
        Do("click 1MainScene/Special", "wait 0.1");
        Assert.False(foe);
        Assert.Equal(2, Player2D.CountEnemyDie);
    }

    [Fact]
    public void PaidSpecialNeedsTwoHundredCoinsAndAnEnemy()
    {
        StartRun();
        Data.AddCoins(200);
        // With 200 coins but no enemy, the special only buzzes. With an enemy but one coin short
        // (199) it buzzes again, so it needs both 200 coins and an enemy.
        Do("click 1MainScene/Special");
        GameObject foe = Foe("EnemyNormalManager", 5);
        Data.RemoveCoins(1);
        Do("click 1MainScene/Special", "wait 0.1");
        Assert.Equal(2, Played("DisactiveButtonSound"));
        Assert.Equal(199, Data.Coins);
        Assert.False(Player2D.isSpecial);
        Assert.True(foe);
    }

    [Fact]
    public void ChargedSpecialOnlyHitsAnEnemyInRange()
    {
        StartRun();
        // Fully charged, yet the foe at 7.5 survives 3.1 s and the counter stays 20; the foe at 5
        // in TwentyKillsChargeTheSpecialWeapon died, so the reach ends between 5 and 7.5.
        Player2D.CountEnemyDie = 20;
        GameObject foe = Foe("EnemyNormalManager", 7.5f);
        Do("wait 3.1");
        Assert.True(foe);
        Assert.True(Get<Animator>("1MainScene/Power").GetBool("Running"));
        Assert.Equal(20, Player2D.CountEnemyDie);
    }

    [Fact]
    public void BackgroundOffsetWrapsBothWays()
    {
        Do("wait 1.1");
        // The position is set on the home screen and one 0.05 s step applies it; +70 and -70 land
        // at -4.48 and +4.48, mirror images, showing the offset wraps in both directions.
        Player.pos = 70;
        Do("wait 0.05");
        Assert.Equal(-4.48f, GameObject.Find("Background").transform.position.x, 2);
        Player.pos = -70;
        Do("wait 0.05");
        Assert.Equal(4.48f, GameObject.Find("Background").transform.position.x, 2);
    }

    [Fact]
    public void LaterPromoFlagsWinAndOffAllHidesEverything()
    {
        Do("wait 1.1", "click HomeScene/Shop", "wait 1.05");
        // Base off leaves no panel. The last panel to show wins by the code's order, not by the
        // order the flags were set: SaleOff1 beats Event6 and Event2 even though Event2 was set
        // later, SaleOff3 beats SaleOff1, and Base turned back on does not win. OffAll hides every
        // panel.
        Do("set ShopPopup/Remote isBase false", "wait 0.05");
        Assert.Empty(Panels());
        Do("set ShopPopup/Remote isEvent6 true", "set ShopPopup/Remote isEvent2 true", "set ShopPopup/Remote isSaleOff1 true", "wait 0.05");
        Assert.Equal(new[] { "SaleOff1" }, Panels());
        Do("set ShopPopup/Remote isSaleOff3 true", "set ShopPopup/Remote isBase true", "wait 0.05");
        Assert.Equal(new[] { "SaleOff3" }, Panels());
        Do("set ShopPopup/Remote OffAll true", "wait 0.05");
        Assert.Empty(Panels());
    }

    [Fact]
    public void SalePacksNameTheCoinsOfTheThirdToFifthPacks()
    {
        Do("wait 1.1", "click HomeScene/Shop", "wait 1.05");
        // For each sale, the text of its matching pack (IAP3 to IAP5) is recorded. IAP1 is set in
        // between so the text must change before the sale pack is set, and the sale must then give
        // the same text. The last pair leaves IAP5's "+100000 Coins".
        foreach ((string sale, string pack) in new[] { ("IAPSALE1", "IAP3"), ("IAPSALE2", "IAP4"), ("IAPSALE3", "IAP5") })
        {
            Do("set ShopPopup/Purchase stateIAP " + pack, "wait 0.05");
            string text = Text("ShopPopup/Purchase/Text");
            Do("set ShopPopup/Purchase stateIAP IAP1", "set ShopPopup/Purchase stateIAP " + sale, "wait 0.05");
            Assert.Equal(text, Text("ShopPopup/Purchase/Text"));
        }
        Assert.Equal("PURCHASE SUCCESS!    +100000 Coins", Text("ShopPopup/Purchase/Text"));
    }

    [Fact]
    public void DoubleCoinWithoutAReadyAdKeepsTheFlagAndPaysNothing()
    {
        StartRun();
        Foe("EnemyNormalManager", -2);
        Attack();
        Hit(5);
        Do("wait 1.1");
        // The ad turns unready only after the results are up, so the click finds no ad: the flag
        // stays 1, the run's single coin stays 1, the button buzzes once and no rewarded video
        // prints.
        Advertisement.Ready = false;
        Do("click GameOver/DoubleCoin");
        Assert.Equal(1, DoubleCoinFinish.CheckDoubleCoin);
        Assert.Equal(1, Data.Coins);
        Assert.Equal(1, Played("DisactiveButtonSound"));
        Assert.DoesNotContain("rewardedVideo", Output);
    }
}
