/*
 * Build makes the whole hierarchy in a fixed order: the sound and music singletons, the
 * LevelManager with its ad and leaderboard helpers, the player, then the HUD, home, popups and
 * game-over screens, then the ready text, enemy spawners and spin wheel. BuildPlayer returns the
 * Player2D whose methods the HUD, home and game-over builders bind to their buttons. The
 * LevelManager is passed into each screen builder, which fills in its fields. Objects made through
 * Hidden start inactive, so GameObject.Find misses them until something shows them. Scripts and
 * script commands reach objects by path, such as "1MainScene/Coin/Label", so the names and parents
 * here have to stay as they are.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as the Unity scene would hold it: every object, name,
/// component and inspector field the scripts look up, blank placeholders for art and sound (clips
/// are named after the methods that play them), and every button wired as the inspector would
/// wire it. Registered with the engine, so each scene reload builds it again.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Register uses this name for the builder, and Program loads the scene by it.
    /// </summary>
    public const string Name = "Main";

    /// <summary>
    /// Clips splits on single spaces and keeps empty entries, so names must be separated by exactly
    /// one space.
    /// </summary>
    const string SoundNames = "ClickBtn PlayerDamage GunSwitch EnemyDam1 EnemyDam2 EnemyDam3 EnemyDeath ItemBomb " +
        "ItemshotGun ItemlongGun ActiveBomb HitEnemy PlayerDie CallBackSuccess WaitOpen WaitClose CoinCollect " +
        "SoundGetReady SoundGo AnimateGift EnemyBreath PopupShow CountGift SpinningSound SpinningFinish NewBest " +
        "AnimateGift1 JumpSound DisactiveButtonSound SpecialWeaponSound CameraSound DropBomb";

    /// <summary>
    /// MusicController plays by index, so the order must stay menu at 0, BG_play1 to BG_play5 at 1
    /// to 5, and BG_Spin at 6.
    /// </summary>
    const string MusicNames = "BG_menu BG_play1 BG_play2 BG_play3 BG_play4 BG_play5 BG_Spin";

    public static void Register()
    {
        // The method is registered rather than a finished scene, so each load runs Build again.
        Engine.AddScene(Name, Build);
    }

    static void Build()
    {
        // On a reload, MusicController's Awake keeps the instance already held in Music and
        // destroys the new object.
        SoundController sound = Obj("SoundController").AddComponent<SoundController>();
        sound.audiosource = sound.gameObject.AddComponent<AudioSource>();
        sound.SoundClips = Clips(SoundNames);
        MusicController music = Obj("MusicController").AddComponent<MusicController>();
        music.audiosource = music.gameObject.AddComponent<AudioSource>();
        music.MusicClips = Clips(MusicNames);

        GameObject levelObj = Obj("LevelManager");
        LevelManager level = levelObj.AddComponent<LevelManager>();
        levelObj.AddComponent<AdManagerUnity>();
        levelObj.AddComponent<AdmobBannerController>();
        levelObj.AddComponent<LeaderboardController>();
        Anim(Obj("Transition", levelObj));

        // The player is built before the screens because their buttons bind to its methods.
        Player2D player = BuildPlayer();
        BuildHud(level, player);
        BuildHome(level, player);
        BuildPopups(level);
        BuildGameOver(level, player);

        // READY and GO! are active children of a hidden parent, so they appear when ReadyScene is
        // shown.
        level.ReadyScene = Hidden("ReadyScene");
        level.ReadyText = Label("Ready", level.ReadyScene, "READY").gameObject;
        level.GoText = Label("Go", level.ReadyScene, "GO!").gameObject;

        level.StartAnimation = Obj("PlayerStart");
        level.StartAnimation.AddComponent<SpriteRenderer>();
        level.StartAnimation.AddComponent<StartAnimation>().StartAnimator = Anim(level.StartAnimation);
        GameObject bomb = Obj("Bomb");
        bomb.AddComponent<BombExplosion>().BombAnimator = Anim(bomb);
        Obj("Background").AddComponent<ScrollBackGround>().speed = 1f;

        level.Enemy = Obj("Enemy");
        // Foe takes name, hp, score, coin and speed. The normal enemy spawns at x 9 every 2 s,
        // walks 2 units a second and reaches the hero at x -6 + 1 = -5 after 14 units, which takes
        // 7 s. The ground enemy takes two hits and pays 20 points and 2 coins.
        player._EnemyNormalScript = Spawner<EnemyNormalManager>(level.Enemy, 9, 0, Foe("NormalEnemy", 1, 10, 1, 2f), 2f);
        player._groundEnemyScript = Spawner<GroundEnemyManager>(level.Enemy, 10, 0, Foe("GroundEnemy", 2, 20, 2, 1.5f), 5f);
        player._flyingEnemyScript = Spawner<FlyingEnemyManager>(level.Enemy, 9, 2, Foe("FlyingEnemy", 1, 15, 1, 2.5f), 7f);

        level.SpinGameScene = Hidden("SpinGameScene");
        level.SpinGameScene.AddComponent<SpinAnimation>().SpinAnimator = Anim(level.SpinGameScene);
        SpinWheelController wheel = Obj("Wheel", level.SpinGameScene).AddComponent<SpinWheelController>();
        wheel.ResultTex = Label("Result", wheel.gameObject);
        wheel.CoinTex = Label("Coins", wheel.gameObject);
        wheel.BulletTex = Label("Bullets", wheel.gameObject);
        wheel.BombTex = Label("Bombs", wheel.gameObject);
        // Back calls BackToHomeBtn first and then hides the spin scene.
        Btn("Back", level.SpinGameScene, level.BackToHomeBtn, level.SpinGameScene);
        GameObject burst = Obj("RewardBurst", level.SpinGameScene);
        burst.AddComponent<RewardBurstAnimation>().BurstAnimator = Anim(burst);
    }

    static Player2D BuildPlayer()
    {
        GameObject playerObj = Obj("Player", null, -6, 0);
        Player2D player = playerObj.AddComponent<Player2D>();
        // The index is shared across the four arrays, so index 1 is the Rifle with a 0.8 s
        // cooldown, RifleFire, RifleHit and the Rifle sprite.
        string[] weapons = { "Gun", "Rifle", "Bomb" };
        player.coolTimeList = new[] { 0.5f, 0.8f, 1.5f };
        player.firePrefabs = new GameObject[3];
        player.hitPrefabs = new GameObject[3];
        player.weapons = new Sprite[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject actor = Obj("PlayerWeapon" + (i + 1), playerObj);
            Anim(actor).AddEvent("Attack", "OnDeal");
            actor.AddComponent<SpriteRenderer>();
            actor.AddComponent<PlayerActor>();
            // The Point child sits at (1, 0.5) relative to its actor.
            Obj("Point", actor, 1, 0.5f);
            player.firePrefabs[i] = Effect(weapons[i] + "Fire");
            player.hitPrefabs[i] = Effect(weapons[i] + "Hit");
            player.weapons[i] = new Sprite { name = weapons[i] };
        }
        Obj("EffectWeapon3", playerObj).AddComponent<SpriteRenderer>();
        player.JumShadow = Obj("Shadow", playerObj);
        return player;
    }

    static void BuildHud(LevelManager level, Player2D player)
    {
        // The name "1MainScene" is the first part of the path that CoinEffect looks up.
        GameObject hud = level.MainScene = Obj("1MainScene");
        hud.AddComponent<MainGameAnimtion>().MaingameAnimator = Anim(hud);
        Img("Icon", Obj("Progress", Btn("AttackBtn", hud, player.Attack)));
        Img("Icon", Btn("SwapWeapon", hud, player.SwapActor));
        player.Gun1ImgIcon = Obj("GunIcon", hud);
        player.IconBulletAttack = Obj("BulletIcon", hud);
        player.BulletCountTex = Label("Bullets", hud);
        player.BombCountTex = Label("Bombs", hud);
        GameObject combo = Obj("Combo", hud);
        combo.AddComponent<ComboEffect>();
        Label("Label", combo);
        GameObject score = Obj("Score", hud);
        score.AddComponent<ScoreEffect>();
        Label("Label", score);
        GameObject coin = Obj("Coin", hud);
        coin.AddComponent<CoinEffect>();
        Label("Label", coin);
        GameObject life = Obj("Life", hud);
        life.AddComponent<LifeEffect>();
        for (int i = 1; i <= 5; i++)
        {
            Img("Heart" + i, life);
        }
        Img("ImgDamage", hud).gameObject.AddComponent<DamageEffect>();
        player.ButtonJump = Btn("Jump", hud, player.Jump).GetComponent<Button>();
        Btn("Special", hud, player.SpecialAuto);
        // Hold buttons have no Button component, so scripts drive them with press and release
        // instead of click.
        Hold("Run", hud, player.gameObject, "Run");
        Hold("Back", hud, player.gameObject, "Back");
        GameObject pause = Hidden("PausePanel", hud);
        // Listeners run in the order they were added, so PauseMenuShow runs before the panel
        // appears.
        Btn("Pause", hud, level.PauseMenuShow).GetComponent<Button>().onClick.AddListener(() => pause.SetActive(true));
        Btn("Resume", pause, level.ResumeBtn, pause);
        GameObject unPause = Btn("UnPause", hud, null);
        // UnPause has no listener of its own; its only listener is the UnScaleTime component added
        // to the same object.
        unPause.GetComponent<Button>().onClick.AddListener(unPause.AddComponent<UnScaleTime>().UnScaleTimeScale);
        SuperStickman meter = Obj("Meter", hud).AddComponent<SuperStickman>();
        meter.fillMountImg = Img("Fill", meter.gameObject);
        GameObject power = Obj("Power", hud);
        power.AddComponent<PowerOnAnimation>().PowerAnimator = Anim(power);
        player.SpecialAnimator = Anim(Obj("SpecialRun", hud));
    }

    static void BuildHome(LevelManager level, Player2D player)
    {
        GameObject home = level.HomeScene = Hidden("HomeScene");
        HomeScripts scripts = home.AddComponent<HomeScripts>();
        Btn("Play", home, level.LoadReady);
        Btn("Shop", home, level.LoadShop);
        Btn("SpecialShop", home, level.LoadSpecialShop);
        Btn("Spin", home, level.LoadSpinGame);
        Btn("Option", home, level.LoadOption);
        Btn("VideoAds", home, level.LoadVideoAds);
        Btn("Exit", home, level.LoadExit);
        Btn("Leaderboard", home, scripts.ShowLeaderboard);
        Btn("Rate", home, scripts.RateGame);
        // These buttons get no listener here; only the Button and its Time and Gift children are
        // handed to the LevelManager.
        GameObject daily = Btn("DailyReward", home, null);
        level.DailyRewardBtn = daily.GetComponent<Button>();
        level.TimeObj = Obj("Time", daily);
        level.GiftObj = Obj("Gift", daily);
        GameObject free = Btn("FreeReward", home, null);
        level.FreeRewardBtn = free.GetComponent<Button>();
        level.FreeTimeObj = Obj("Time", free);
        level.FreeGiftObj = Obj("Gift", free);
        level.FreeCountObj = Obj("Count", free);
        player.BestScoreMainTex = Label("BestScore", home);
        player.TotalScoreMainTex = Label("Coins", home);
    }

    static void BuildPopups(LevelManager level)
    {
        // Every popup starts hidden, and each close or No button hides its popup after calling the
        // handler.
        level.ExitPopup = Hidden("ExitPopup");
        Btn("Yes", level.ExitPopup, level.ExitYesBtn);
        Btn("No", level.ExitPopup, level.ExitNoBtn, level.ExitPopup);
        level.VideoAdsPopup = Hidden("VideoAdsPopup");
        Btn("No", level.VideoAdsPopup, level.VideoAdNoBtn, level.VideoAdsPopup);

        level.OptionPopup = Hidden("OptionPopup");
        SoundMusicButtonControll vibrate = level.OptionPopup.AddComponent<SoundMusicButtonControll>();
        Btn("Close", level.OptionPopup, level.OptionCloseBtn, level.OptionPopup);
        // The lambdas read SoundController.Sound when clicked, not when built, so they reach
        // whichever instance is current.
        Btn("SoundOn", level.OptionPopup, () => SoundController.Sound.SoundON());
        Btn("SoundOff", level.OptionPopup, () => SoundController.Sound.SoundOFF());
        Btn("VibrateOn", level.OptionPopup, vibrate.VibrateON);
        Btn("VibrateOff", level.OptionPopup, vibrate.VibrateOFF);

        level.ShopPopup = Hidden("ShopPopup");
        Btn("Close", level.ShopPopup, level.ShopCloseBtn, level.ShopPopup);
        RemoteController remote = Obj("Remote", level.ShopPopup).AddComponent<RemoteController>();
        remote.isBaseObj = Obj("Base", remote.gameObject);
        remote.isEvent1Obj = Obj("Event1", remote.gameObject);
        remote.isEvent2Obj = Obj("Event2", remote.gameObject);
        remote.isEvent3Obj = Obj("Event3", remote.gameObject);
        remote.isEvent4Obj = Obj("Event4", remote.gameObject);
        remote.isEvent5Obj = Obj("Event5", remote.gameObject);
        remote.isEvent6Obj = Obj("Event6", remote.gameObject);
        remote.isSaleOff1Obj = Obj("SaleOff1", remote.gameObject);
        remote.isSaleOff2Obj = Obj("SaleOff2", remote.gameObject);
        remote.isSaleOff3Obj = Obj("SaleOff3", remote.gameObject);
        GameObject purchase = Obj("Purchase", level.ShopPopup);
        PurchaseCallbackAnimation callback = purchase.AddComponent<PurchaseCallbackAnimation>();
        callback.PurchaseAnimator = Anim(purchase);
        callback.TextCallback = Label("Text", purchase);

        level.SpecialShopPopup = Hidden("SpecialShopPopup");
        Btn("Close", level.SpecialShopPopup, level.OptionCloseBtn, level.SpecialShopPopup);
    }

    static void BuildGameOver(LevelManager level, Player2D player)
    {
        GameObject over = level.GameOver = Hidden("GameOver");
        player.ScoreTex = Label("Score", over);
        player.BestScoreTex = Label("BestScore", over);
        player.DistanceTex = Label("Distance", over);
        player.BestDistanceTex = Label("BestDistance", over);
        // The "Coins" object is stored in CoinShowFinishObj1, and its Label child goes into
        // CoinShowFinishTex1.
        player.CoinShowFinishTex1 = Label("Label", player.CoinShowFinishObj1 = Obj("Coins", over));
        player.CoinShowFinishTex2 = Label("Label", player.CoinShowFinishObj2 = Obj("CoinsBeforeDouble", over));
        player.DoubleCoinShowFinishTex = Label("Label", player.DoubleCoinShowFinishObj = Obj("DoubledCoins", over));
        player.ImgLine = Obj("Line", over);
        GameObject doubleCoin = Btn("DoubleCoin", over, null);
        doubleCoin.GetComponent<Button>().onClick.AddListener(doubleCoin.AddComponent<DoubleCoinFinish>().DoubleCoinGrab);
        doubleCoin.AddComponent<DoubleCoinAnimation>().DoubleCoinAnimator = Anim(doubleCoin);
        Btn("Replay", over, level.Replay);
        Btn("Home", over, level.LoadHome);
        level.NewBestScore = Obj("NewBestScore", over);
        level.NewBestScore.AddComponent<NewBestScoreAnimation>().StartAnimator = Anim(level.NewBestScore);
        level.NewBestDistance = Obj("NewBestDistance", over);
        level.NewBestDistance.AddComponent<NewBestDistanceAnimation>().StartAnimator = Anim(level.NewBestDistance);
    }

    /// <summary>
    /// The position is local, so for a root object it is also the world position.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // With no parent, the null-conditional gives a null transform and the object becomes a
        // root.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The text defaults to empty, and Describe prints text only when it is not empty.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    static Animator Anim(GameObject go)
    {
        return go.AddComponent<Animator>();
    }

    /// <summary>
    /// A button calling onClick; given a popup, the click also hides it, as the inspector wires a
    /// close button.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, UnityAction onClick, GameObject hides = null)
    {
        // The handler is added before the hiding listener, so the handler runs while the popup is
        // still active.
        GameObject go = Obj(name, parent);
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        if (hides != null)
        {
            button.onClick.AddListener(() => hides.SetActive(false));
        }
        return go;
    }

    /// <summary>
    /// A hold button: press sends message to the target, release sends Idle.
    /// </summary>
    static void Hold(string name, GameObject parent, GameObject target, string message)
    {
        ClickMessage hold = Obj(name, parent).AddComponent<ClickMessage>();
        hold.target = target;
        hold.messageOn = message;
        hold.messageOff = "Idle";
    }

    static AudioClip[] Clips(string names)
    {
        return System.Array.ConvertAll(names.Split(' '), n => new AudioClip { name = n });
    }

    /// <summary>
    /// A shot's flash or hit: blank art, so its copies stay hidden.
    /// </summary>
    static GameObject Effect(string name)
    {
        GameObject effect = Engine.Prefab(name);
        effect.SetActive(false);
        return effect;
    }

    /// <summary>
    /// The "Enemy" tag and the collider are added for every foe.
    /// </summary>
    static GameObject Foe(string name, int hp, int score, int coin, float speed)
    {
        GameObject foe = Engine.Prefab(name);
        foe.tag = "Enemy";
        foe.AddComponent<Collider2D>();
        Enemy2D enemy = foe.AddComponent<Enemy2D>();
        enemy.hp = hp;
        enemy.score = score;
        enemy.coin = coin;
        enemy.speed = speed;
        return foe;
    }

    static T Spawner<T>(GameObject parent, float x, float y, GameObject prefab, float interval) where T : EnemyNormalManager, new()
    {
        // The object takes the type's name, which gives the path "Enemy/GroundEnemyManager" for
        // the ground spawner.
        T spawner = Obj(typeof(T).Name, parent, x, y).AddComponent<T>();
        spawner.enemyPrefab = prefab;
        spawner.spawnInterval = interval;
        return spawner;
    }
}
