/*
 * Plays each feature of the game through the commands a user would give (waits, clicks, presses,
 * key events, sends and sets) and then checks the game state, the screens shown, texts, sounds and
 * printed output. Every test inherits GameTest's fresh start, so times count from the scene's
 * load. Many tests wait just short of a change and then just past it, which pins the change
 * between two times. StartRun, Foe, Attack and Hit build the run and its enemies, and static data
 * such as Data and the Player2D counters is read straight after the commands.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job the game offers, played as a user would.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void OpensOnTheHomeScreen()
    {
        // At 0.9 s the game still waits in WaitForPopup with no home screen, and by 1.1 s it is on
        // HomeScene, so the home screen opens between those two times.
        Do("wait 0.9");
        Assert.Equal(GameState.WaitForPopup, State);
        Assert.False(Shown("HomeScene"));
        Do("wait 0.2");
        Assert.Equal(GameState.HomeScene, State);
        Assert.True(Get<Button>("HomeScene/DailyReward").interactable && Get<Button>("HomeScene/FreeReward").interactable);
        Assert.True(Shown("HomeScene/FreeReward/Count"));
        Assert.Equal("BG_menu", Music);
    }

    [Fact]
    public void HomePopupsOpenAndClose()
    {
        Do("wait 1.1");
        // Each tuple holds the home button, the popup it opens, the state expected while it is
        // open, and the button that closes it; SpecialShop opens under the ShopPopup state, not
        // one of its own.
        var popups = new[]
        {
            ("Exit", "ExitPopup", GameState.ExitPopup, "No"),
            ("VideoAds", "VideoAdsPopup", GameState.VideoAdsPopup, "No"),
            ("Option", "OptionPopup", GameState.OptionPopup, "Close"),
            ("Shop", "ShopPopup", GameState.ShopPopup, "Close"),
            ("SpecialShop", "SpecialShopPopup", GameState.ShopPopup, "Close"),
        };
        foreach ((string button, string popup, GameState state, string close) in popups)
        {
            // Waiting 0.95 s and then 0.1 s more puts the popup's appearance between 0.95 and 1.05
            // s after the click.
            Do("click HomeScene/" + button, "wait 0.95");
            Assert.False(Shown(popup));
            Do("wait 0.1");
            Assert.Equal(state, State);
            Assert.True(Shown(popup));
            // After closing, 1.05 s is enough to be back on HomeScene with the popup gone and the
            // menu music still playing.
            Do("click " + popup + "/" + close, "wait 1.05");
            Assert.Equal(GameState.HomeScene, State);
            Assert.False(Shown(popup));
            Assert.True(Shown("HomeScene"));
            Assert.Equal("BG_menu", Music);
        }
        // Regex.Matches counts every occurrence, so across all five openings exactly one Unity
        // video ad and exactly one AdMob interstitial were printed.
        Assert.Single(Regex.Matches(Output, "Unity Ads: video"));
        Assert.Single(Regex.Matches(Output, "AdMob interstitial"));
        // Yes on the exit popup is what sets Engine.QuitRequested.
        Do("click HomeScene/Exit", "wait 1.05", "click ExitPopup/Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PlayCountsDownAndStartsARun()
    {
        // Play sets CheckReplay to 1 and GetReady within 0.1 s; Go replaces Ready by 1.35 s, and
        // MainScene starts by 2.15 s after the click, which is why StartRun waits 0.1 + 2.1 = 2.2
        // s.
        Do("wait 1.1", "click HomeScene/Play", "wait 0.1");
        Assert.Equal(1, LevelManager.CheckReplay);
        Assert.Equal(GameState.GetReady, State);
        Assert.True(Shown("ReadyScene/Ready"));
        Do("wait 1.25");
        Assert.True(Shown("ReadyScene/Go") && !Shown("ReadyScene/Ready"));
        Do("wait 0.8");
        Assert.Equal(GameState.MainScene, State);
        Assert.StartsWith("BG_play", Music);
        Assert.True(Get<SpriteRenderer>("Player/PlayerWeapon1").enabled);
        Assert.True(Shown("Enemy/EnemyNormalManager"));
        Assert.Equal("0", Text("1MainScene/Score/Label"));
        Assert.Equal("0", Text("1MainScene/Coin/Label"));
        // Five hearts at full scale means five lives; EnemiesReachingTheHeroTakeLives shows a lost
        // life as a heart scaled to 0.
        Assert.Equal(5, Get<LifeEffect>("1MainScene/Life").GetComponentsInChildren<Image>().Count(h => h.transform.localScale.x == 1));
        Assert.Equal("Gun", Get<Image>("1MainScene/SwapWeapon/Icon").sprite.name);
        Assert.True(Shown("1MainScene/GunIcon"));
        // The spawners stay on here because Play was clicked by hand rather than through StartRun,
        // so an Enemy-tagged object appears within 0.1 s more.
        Do("wait 0.1");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Enemy"));
    }

    [Fact]
    public void LoadMainStartsPlayWithoutAReload()
    {
        Do("wait 1.1");
        // Calling LoadMain from the home screen reaches MainScene within 1.05 s with the enemy
        // root and first weapon active, with no Play click and no Ready/Go countdown.
        LevelManager.THIS.LoadMain();
        Do("wait 1.05");
        Assert.Equal(GameState.MainScene, State);
        Assert.True(Shown("Enemy") && Get<SpriteRenderer>("Player/PlayerWeapon1").enabled);
    }

    [Fact]
    public void FightsWithThreeWeapons()
    {
        StartRun();
        // One melee attack destroys the still foe at x = -2 and leaves the one at -1, so the first
        // weapon's reach ends between those two points.
        GameObject near = Foe("EnemyNormalManager", -2), far = Foe("EnemyNormalManager", -1);
        Attack();
        Assert.False(near);
        Assert.True(far);

        // Two bullets are given so that one is left after firing: UpArrow switches to the rifle, Q
        // fires, and both remaining foes (at -1.5 and -1) die while the count goes from 2 to 1 in
        // Data and on the label.
        Data.AddBullets(2);
        GameObject other = Foe("EnemyNormalManager", -1.5f);
        Do("key UpArrow");
        Assert.Equal("Rifle", Get<Image>("1MainScene/SwapWeapon/Icon").sprite.name);
        Do("key Q", "wait 0.5");
        Assert.False(far);
        Assert.False(other);
        Assert.Equal(1, Data.Bullets);
        Assert.Equal("1", Text("1MainScene/Bullets"));

        // SwapWeapon steps from the rifle to the bomb. The blast is late: the foe at 2.5 still
        // stands 0.5 s after the attack and is gone by 1.05 s, while the one at 4 survives, so the
        // blast's reach ends between 2.5 and 4. The progress icon below 1 shows the cooldown has
        // begun.
        Data.AddBombs(1);
        GameObject inBlast = Foe("EnemyNormalManager", 2.5f), outside = Foe("EnemyNormalManager", 4);
        Do("click 1MainScene/SwapWeapon", "click 1MainScene/AttackBtn", "wait 0.5");
        Assert.True(Get<Image>("1MainScene/AttackBtn/Progress/Icon").fillAmount < 1);
        Assert.Equal("0", Text("1MainScene/Bombs"));
        Assert.True(inBlast);
        Do("wait 0.55");
        Assert.False(inBlast);
        Assert.True(outside);
    }

    [Fact]
    public void MovesAndJumps()
    {
        StartRun();
        // Holding Run for 2 s carries the hero past x = 1, and the background sits at minus the
        // hero's position to three decimals; once released, the hero stays put for the next 0.5 s.
        Do("press 1MainScene/Run", "wait 2", "release 1MainScene/Run");
        float pos = Player.pos;
        Assert.True(pos > 1);
        Assert.Equal(-pos, GameObject.Find("Background").transform.position.x, 3);
        Do("wait 0.5");
        Assert.Equal(pos, Player.pos);
        Do("keydown LeftArrow", "wait 1", "keyup LeftArrow");
        Assert.True(Player.pos < pos);

        // While airborne the Jump button is disabled and the shadow shows. A foe at speed 2 from
        // -4.95 reaches the hero within 0.1 s yet dies with no PlayerDamage sound, and the jump is
        // over by 0.35 s.
        Do("click 1MainScene/Jump");
        Assert.False(Get<Button>("1MainScene/Jump").interactable);
        Assert.True(Shown("Player/Shadow"));
        GameObject foe = Foe("EnemyNormalManager", -4.95f, 2);
        Do("wait 0.1");
        Assert.False(foe);
        Assert.Equal(0, Played("PlayerDamage"));
        Do("wait 0.25");
        Assert.True(Get<Button>("1MainScene/Jump").interactable);
        Assert.False(Shown("Player/Shadow"));
        // The End key on its own puts the weapon animator in the Jump state.
        Do("key End");
        Assert.Equal("Jump", Get<Animator>("Player/PlayerWeapon1").CurrentState);
    }

    [Fact]
    public void KillsScoreChainCombosAndPayCoins()
    {
        // Two separate attacks score 20 with an empty combo label. A third attack 0.5 s later
        // shows "2 COMBO", and the score counts up instead of jumping: between 21 and 29 at 0.25 s
        // and 30 by 0.55 s. Three coins are shown and stored.
        StartRun();
        Foe("GroundEnemyManager", -2);
        Foe("EnemyNormalManager", -1);
        Attack();
        Attack();
        Assert.Equal("20", Text("1MainScene/Score/Label"));
        Assert.Equal(string.Empty, Text("1MainScene/Combo/Label"));
        Do("click 1MainScene/AttackBtn", "wait 0.25");
        Assert.InRange(int.Parse(Text("1MainScene/Score/Label")), 21, 29);
        Assert.Equal("2 COMBO", Text("1MainScene/Combo/Label"));
        Do("wait 0.3");
        Assert.Equal("30", Text("1MainScene/Score/Label"));
        Assert.Equal("3", Text("1MainScene/Coin/Label"));
        Assert.Equal(3, Data.Coins);
    }

    [Fact]
    public void EnemiesReachingTheHeroTakeLives()
    {
        StartRun();
        // One hit flashes the damage image, prints a vibration, and empties Heart5 first while
        // Heart4 stays full; the flash is gone after 0.5 s.
        Hit(1);
        Assert.True(Get<Image>("1MainScene/ImgDamage").enabled);
        Assert.Contains("Handheld.Vibrate", Output);
        Do("wait 0.5");
        Assert.False(Get<Image>("1MainScene/ImgDamage").enabled);
        Assert.Equal(0, Get<Image>("1MainScene/Life/Heart5").transform.localScale.x);
        Assert.Equal(1, Get<Image>("1MainScene/Life/Heart4").transform.localScale.x);
        Assert.Equal(GameState.MainScene, State);
        // Four more hits make five, which plays Death and ends the run; sending InitPlayerRe lets
        // an attack animate again.
        Hit(4);
        Assert.Equal("Death", Get<Animator>("Player/PlayerWeapon1").CurrentState);
        Assert.Equal(GameState.GameOver, State);
        Do("send Player InitPlayerRe", "click 1MainScene/AttackBtn");
        Assert.Equal("Attack", Get<Animator>("Player/PlayerWeapon1").CurrentState);
    }

    [Fact]
    public void GameOverShowsTheResultsAndGoesHome()
    {
        // Spawners run in this test so that game over can be seen switching all three off. The
        // distance is set to 12.3456 just before death, and the results show it to two decimals as
        // "12.35m", the same value stored as the best.
        StartRun(spawners: true);
        Do("wait 0.1");
        Foe("EnemyNormalManager", -2);
        Attack();
        Player.pos = 12.3456f;
        Hit(5);
        Assert.Equal(GameState.GameOver, State);
        Assert.False(Player._EnemyNormalScript.enabled || Player._groundEnemyScript.enabled || Player._flyingEnemyScript.enabled);
        Do("wait 0.3");
        Assert.False(Shown("GameOver"));
        // The results appear between 0.3 and 0.5 s after death; the single kill gives score 10 and
        // 1 coin, and both count as bests on a fresh start.
        Do("wait 0.2");
        Assert.Equal("10", Text("GameOver/Score"));
        Assert.Equal("10", Text("GameOver/BestScore"));
        Assert.Equal("12.35m", Text("GameOver/Distance"));
        Assert.Equal("12.35m", Text("GameOver/BestDistance"));
        Assert.Equal("1", Text("GameOver/Coins/Label"));
        Do("wait 0.55");
        Assert.True(Get<Animator>("GameOver/NewBestScore").GetBool("Running"));
        Assert.Equal(10, Data.BestScore);
        Assert.Equal(12.35f, Data.BestDistance);

        // Going home from the results prints an interstitial, and the home screen shows the new
        // best score.
        Do("click 1MainScene/Pause", "click GameOver/Home", "wait 1.1");
        Assert.Contains("AdMob interstitial", Output);
        Assert.Equal(GameState.HomeScene, State);
        Assert.Equal("10", Text("HomeScene/BestScore"));
    }

    [Fact]
    public void DoubleCoinPaysTheRunsCoinsAgainAfterTheAd()
    {
        StartRun();
        Foe("GroundEnemyManager", -2);
        Attack();
        Attack();
        Hit(5);
        // With the ad ready, DoubleCoin prints a rewarded video, sets CheckDoubleCoin to 0 and
        // pays the run's coins again, so the total of 4 means the run earned 2. The doubled label
        // replaces the plain coin label.
        Do("wait 1.1", "click GameOver/DoubleCoin");
        Assert.Contains("Unity Ads: rewardedVideo", Output);
        Assert.Equal(4, Data.Coins);
        Assert.Equal(0, DoubleCoinFinish.CheckDoubleCoin);
        Assert.Equal("4", Text("GameOver/DoubledCoins/Label"));
        Assert.False(Shown("GameOver/Coins"));

        // After Replay, GetReady comes within 0.1 s and MainScene 2 s later, the same countdown as
        // a first Play.
        Do("key Delete", "click GameOver/Replay", "wait 0.1");
        Assert.Equal(GameState.GetReady, State);
        Do("wait 2");
        Assert.Equal(GameState.MainScene, State);
    }

    [Fact]
    public void TwentyKillsChargeTheSpecialWeapon()
    {
        StartRun();
        // The counter is preset to 19 so that the kill at -2 makes the twentieth. That charge at
        // once kills the target at 5, plays the special sound once, runs Power and fills the meter
        // to 1; a foe spawned while charged dies at once too.
        Player2D.CountEnemyDie = 19;
        Foe("EnemyNormalManager", -2);
        GameObject target = Foe("EnemyNormalManager", 5);
        Attack();
        Assert.False(target);
        Assert.Equal(1, Played("SpecialWeaponSound"));
        Assert.True(Get<Animator>("1MainScene/Power").GetBool("Running"));
        Assert.Equal(1, Get<SuperStickman>("1MainScene/Meter").fillMountImg.fillAmount);
        GameObject second = Foe("EnemyNormalManager", 5);
        Assert.False(second);
        // By 2.6 s the charge is spent: the counter and meter are back to 0, Power stops, and the
        // next kill counts from 1.
        Do("wait 2.6");
        Assert.Equal(0, Player2D.CountEnemyDie);
        Assert.Equal(0, Get<Image>("1MainScene/Meter/Fill").fillAmount);
        Assert.False(Get<Animator>("1MainScene/Power").GetBool("Running"));
        Foe("EnemyNormalManager", -2);
        Attack();
        Assert.Equal(1, Player2D.CountEnemyDie);
    }

    [Fact]
    public void PaidSpecialAutoRunsAndKills()
    {
        StartRun();
        Data.AddCoins(450);
        GameObject first = Foe("EnemyNormalManager", 5), near = Foe("FlyingEnemyManager", -3);
        Do("click 1MainScene/Special", "wait 0.1");
        // 450 coins, minus the special's price of 200, leaves 250; the kills of the two foes (at 5
        // and -3) add 2, giving 252.
        Assert.Equal(250 + 2, Data.Coins);
        Assert.True(Get<Animator>("1MainScene/SpecialRun").GetBool("Running"));
        Assert.False(first || near);
        // A second click during the special costs nothing. isSpecial holds at 4.9 s after the
        // first click and is off by 5.0 s, by which point the hero has auto-run past x = 2. Three
        // seconds later the ground and flying spawners are on again, although StartRun had turned
        // them off.
        Foe("EnemyNormalManager", 7.5f);
        Do("click 1MainScene/Special", "wait 4.8");
        Assert.Equal(250 + 2, Data.Coins);
        Assert.True(Player2D.isSpecial);
        Do("wait 0.1");
        Assert.False(Player2D.isSpecial);
        Assert.True(Player.pos > 2);
        Do("wait 3");
        Assert.True(Player._groundEnemyScript.enabled && Player._flyingEnemyScript.enabled);
    }

    [Fact]
    public void SpinWheelGrantsEachResult()
    {
        Do("wait 1.1", "click HomeScene/Spin", "wait 1.05");
        Assert.Equal(GameState.SpinGameScene, State);
        Assert.Equal("BG_Spin", Music);
        Assert.True(Get<Animator>("SpinGameScene").GetBool("Running"));
        // Results 1 to 12 are sent in turn; each "Congrats!" message is up by 1.95 s and cleared
        // by 2.05 s, and together they give 305 coins, 70 bullets and 35 bombs.
        for (int i = 1; i <= 12; i++)
        {
            Do("send SpinGameScene/Wheel SpinResult" + i, "wait 1.95");
            Assert.StartsWith("Congrats!", Text("SpinGameScene/Wheel/Result"));
            Do("wait 0.1");
            Assert.Equal(string.Empty, Text("SpinGameScene/Wheel/Result"));
        }
        Assert.Equal((305, 70, 35), (Data.Coins, Data.Bullets, Data.Bombs));
        Assert.Equal("305", Text("SpinGameScene/Wheel/Coins"));
        Assert.Equal("35", Text("SpinGameScene/Wheel/Bombs"));
        Do("click SpinGameScene/Back", "wait 1.05");
        Assert.Equal(GameState.HomeScene, State);
        Assert.False(Shown("SpinGameScene"));
        Assert.Equal("BG_menu", Music);
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        // The foe has speed 2, so its unchanged x after a 1 s wait shows that time really stopped
        // during the pause.
        StartRun();
        Transform foe = Foe("EnemyNormalManager", 4, 2).transform;
        float x = foe.position.x;
        Do("click 1MainScene/Pause", "wait 1");
        Assert.Contains("Unity Ads: video", Output);
        Assert.Equal((GameState.Paused, 0f), (State, Time.timeScale));
        Assert.True(Shown("1MainScene/PausePanel"));
        Assert.Equal(x, foe.position.x);
        Do("click 1MainScene/PausePanel/Resume");
        Assert.Equal((GameState.MainScene, 1f), (State, Time.timeScale));
        Assert.False(Shown("1MainScene/PausePanel"));
        // The Delete key alone sets the time scale to 0, and UnPause brings it back to 1.
        Do("key Delete");
        Assert.Equal(0, Time.timeScale);
        Do("click 1MainScene/UnPause");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SoundAndVibrationFollowTheOptions()
    {
        Do("wait 1.1", "click HomeScene/Option", "wait 1.05", "click OptionPopup/SoundOff", "click OptionPopup/VibrateOff");
        // Cleared after sound is switched off, so any later sound fails the Empty check, the Close
        // click's sound included.
        SoundController.Sound.audiosource.Played.Clear();
        Do("click OptionPopup/Close");
        StartRun();
        Hit(1);
        Assert.True(Get<Image>("1MainScene/ImgDamage").enabled);
        Assert.Empty(SoundController.Sound.audiosource.Played);
        Assert.DoesNotContain("Handheld.Vibrate", Output);
    }

    [Fact]
    public void LeaderboardAndRating()
    {
        // Both buttons are clicked on the home screen at once; the results are seen only in the
        // printed leaderboard and store link.
        Do("wait 1.1", "click HomeScene/Leaderboard", "click HomeScene/Rate");
        Assert.Contains("Play Games leaderboard: " + GPGSIds.leaderboard_best_score, Output);
        Assert.Contains("Application.OpenURL market://details?id=", Output);
    }

    [Fact]
    public void PromoPanelFollowsTheFlags()
    {
        Do("wait 1.1", "click HomeScene/Shop", "wait 1.05");
        // Only the Base panel shows by default; a changed flag takes effect after a 0.05 s wait.
        Assert.Equal(new[] { "Base" }, Panels());
        Do("set ShopPopup/Remote isEvent2 true", "wait 0.05");
        Assert.Equal(new[] { "Event2" }, Panels());
    }

    [Fact]
    public void PurchaseMessageNamesThePack()
    {
        Do("wait 1.1", "click HomeScene/Shop", "wait 1.05");
        // Setting stateIAP to IAP2 and triggering the animation gives the "+2500 Coins" text; the
        // animation's flag is on at once and off again by 1.55 s.
        Do("set ShopPopup/Purchase stateIAP IAP2", "send ShopPopup/Purchase ShowPurchaseAnimation", "wait 0.05");
        Assert.Equal("PURCHASE SUCCESS!    +2500 Coins", Text("ShopPopup/Purchase/Text"));
        Assert.True(Get<Animator>("ShopPopup/Purchase").GetBool("Running"));
        Do("wait 1.5");
        Assert.False(Get<Animator>("ShopPopup/Purchase").GetBool("Running"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Do("wait 0.1", "keydown Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ScreenAnimationsGetTheirTriggers()
    {
        StartRun();
        LevelManager level = LevelManager.THIS;
        // Each tuple is an object, the message that shows its animation, the message that hides
        // it, and the animator bool the pair drives; most use Running, while StartAnimation and
        // Bomb use Start. The message names are passed as the assertion texts, so a failure names
        // the message.
        var animations = new[]
        {
            (level.MainScene, "ShowMaingameAnimation", "HideMaingameAnimation", "Running"),
            (GameObject.Find("1MainScene/Power"), "ShowPowerAnimation", "HidePowerAnimation", "Running"),
            (level.SpinGameScene, "ShowSpinAnimation", "HideSpinAnimation", "Running"),
            (level.SpinGameScene.transform.Find("RewardBurst").gameObject, "ShowStartAnimation", "HideStartAnimation", "Running"),
            (level.NewBestScore, "ShowNewBestAnimation", "HideNewBestAnimation", "Running"),
            (level.NewBestDistance, "ShowNewDistanceAnimation", "HideNewDistanceAnimation", "Running"),
            (level.GameOver.transform.Find("DoubleCoin").gameObject, "ShowDoubleCoinstAnimation", "HideDoubleCoinstAnimation", "Running"),
            (level.StartAnimation, "ShowStartAnimation", "HideStartAnimation", "Start"),
            (GameObject.Find("Bomb"), "ShowBomb", "HideBomb", "Start"),
        };
        foreach ((GameObject go, string show, string hide, string flag) in animations)
        {
            go.SendMessage(show);
            Assert.True(go.GetComponent<Animator>().GetBool(flag), show);
            go.SendMessage(hide);
            Assert.False(go.GetComponent<Animator>().GetBool(flag), hide);
        }
        // HideBomb in the loop leaves PlayerStart hidden, and sending ShowBomb again turns its
        // renderer back on.
        Assert.False(Get<SpriteRenderer>("PlayerStart").enabled);
        Do("send Bomb ShowBomb");
        Assert.True(Get<SpriteRenderer>("PlayerStart").enabled);
    }
}
