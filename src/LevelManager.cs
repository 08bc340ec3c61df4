/*
 * Drives the game's screen flow: which scene panels, popups and reward widgets are visible, the
 * shared gameState, and the music and sound cues for each change. Start hides the weapons, enemy
 * and reward widgets, then runs either the home intro or the ready/go countdown, depending on the
 * static CheckReplay. CheckReplay outlives scene reloads: LoadReady sets it to 1 and LoadHome
 * resets it to 0, each reloading the same scene. Most transitions are coroutines that set
 * gameState to WaitForPopup, fire the child Animator's "In" trigger, wait one second, swap panels,
 * fire "Out" and set the target state. Two watcher coroutines started in Start wait on gameState
 * to start the menu music and the game-over panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class LevelManager : MonoBehaviour

{
    /// <summary>
    /// Static handle assigned in Start; the WaitUntil lambdas in the watcher coroutines read
    /// gameState through it.
    /// </summary>
    public static LevelManager THIS;

    /// <summary>
    /// Written by nearly every transition below; WaitForDead and WaitForPlayMusicHome block until
    /// it reaches GameOver or HomeScene, so a path that never sets those values leaves them
    /// waiting.
    /// </summary>
    public GameState gameState;
    public GameObject HomeScene;
    public GameObject ReadyScene;
    public GameObject MainScene;
    public GameObject SpinGameScene;

    public GameObject ExitPopup;
    public GameObject VideoAdsPopup;
    public GameObject OptionPopup;
    public GameObject ShopPopup;
    public GameObject SpecialShopPopup;
    public GameObject GameOver;
    public GameObject ReadyText;
    public GameObject GoText;
    public GameObject Enemy;
    public GameObject StartAnimation;

    /// <summary>
    /// Static, so it keeps its value when SceneManager.LoadScene rebuilds the scene; Start treats 0
    /// as "show home" and any other value as "go straight to the countdown". Replay leaves it
    /// unchanged, so a replay repeats whichever mode the last load used.
    /// </summary>
    public static int CheckReplay;

    /// <summary>
    /// The daily-reward button and its two indicator objects are always enabled or disabled
    /// together with the free-reward group below.
    /// </summary>
    public Button DailyRewardBtn;
    public GameObject TimeObj;
    public GameObject GiftObj;

    public Button FreeRewardBtn;
    public GameObject FreeTimeObj;
    public GameObject FreeGiftObj;
    public GameObject FreeCountObj;

    public GameObject NewBestScore;
    public GameObject NewBestDistance;

    /// <summary>
    /// Cached from this object's children in Start and used only by InLoadScene; the other
    /// transition coroutines fetch the Animator again through the object named "LevelManager".
    /// </summary>
    private Animator animconvert;

    /// <summary>
    /// Holds the last random track index, 0 to 4; see InLoadReplay for how it maps to a track.
    /// </summary>
    public int RandomIntMusic;
    /// <summary>
    /// THIS is assigned before any coroutine starts, because the watcher lambdas dereference it on
    /// their first frame.
    /// </summary>
    void Start()
    {
        NewBestScore.SetActive(false);
        NewBestDistance.SetActive(false);
        THIS = this;

        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        // GameObject.Find returns only active objects, so these three must exist, active and by
        // these exact names, when Start runs; ShowPlayer and LoadMainScene re-enable the same
        // renderers.
        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = false;

        StartAnimation.SetActive(false);
        Enemy.SetActive(false);
        animconvert = GetComponentInChildren<Animator>();

        // 0 on first launch and after LoadHome; LoadReady sets 1 just before its reload.
        if (CheckReplay == 0)
        {
            StartCoroutine(InLoadScene());
        }
        else
        {
            StartCoroutine(InLoadReplay());
        }

        // Both watchers run once per scene load and end after acting once.
        StartCoroutine(WaitForPlayMusicHome());
        StartCoroutine(WaitForDead());
    }

    public IEnumerator WaitForDead()
    {
        // The condition is checked once per frame; 0.5 s after GameOver is seen, ShowFinish runs,
        // and NewBest follows 0.5 s after that, so results appear about 1 s after death.
        yield return new WaitUntil(() => THIS.gameState == GameState.GameOver);
        Invoke("ShowFinish", .5f);
    }

    /// <summary>
    /// Both "new best" objects are activated whether or not a record was set; NewBest decides which
    /// animations actually play.
    /// </summary>
    public void ShowFinish()
    {
        SoundController.Sound.PopupShow();
        NewBestScore.SetActive(true);
        NewBestDistance.SetActive(true);
        GameOver.SetActive(true);

        Invoke("NewBest", .5f);
    }

    /// <summary>
    /// The double-coin animation always plays first; the two Player2D flags, where 1 means a new
    /// record, then pick one of four cases. Example: score 1 and distance 1 plays the score
    /// animation now and the distance animation 0.5 s later, with the NewBest sound twice. Flag
    /// values other than 0 or 1 match no branch.
    /// </summary>
    public void NewBest()
    {
        FindObjectOfType<DoubleCoinAnimation>().ShowDoubleCoinstAnimation();
        if (Player2D.checkNewBestScore == 1 && Player2D.checkNewBestDistance == 1)
        {
            FindObjectOfType<NewBestScoreAnimation>().ShowNewBestAnimation();
            SoundController.Sound.NewBest();
            Invoke("checkNewBestDistance", .5f);
        }
        // Distance-only record: runs the distance check at once, with no 0.5 s delay.
        if (Player2D.checkNewBestScore == 0 && Player2D.checkNewBestDistance == 1)
        {
            checkNewBestDistance();
        }
        if (Player2D.checkNewBestScore == 1 && Player2D.checkNewBestDistance == 0)
        {
            FindObjectOfType<NewBestScoreAnimation>().ShowNewBestAnimation();
            SoundController.Sound.NewBest();
        }
        if (Player2D.checkNewBestScore == 0 && Player2D.checkNewBestDistance == 0)
        {
            return;
        }
    }

    public void ShowAds()
    {
        AdmobBannerController.Instance.ShowInterstitial();
    }

    /// <summary>
    /// The NewBest sound plays on every call, but the distance animation plays only when the flag
    /// is 1.
    /// </summary>
    public void checkNewBestDistance()
    {
        SoundController.Sound.NewBest();
        if (Player2D.checkNewBestDistance == 1)
        {
            FindObjectOfType<NewBestDistanceAnimation>().ShowNewDistanceAnimation();
        }
    }

    /// <summary>
    /// Setting Time.timeScale to 0 freezes scaled timers such as WaitForSeconds and Invoke, so
    /// pending transitions stall until ResumeBtn restores it.
    /// </summary>
    public void PauseMenuShow()
    {
        FindObjectOfType<AdManagerUnity>().ShowAd("video");
        Time.timeScale = 0;
        gameState = GameState.Paused;
    }

    /// <summary>
    /// Always returns to MainScene, whatever state was active before pausing.
    /// </summary>
    public void ResumeBtn()
    {
        gameState = GameState.MainScene;
        Time.timeScale = 1;
        SoundController.Sound.ClickBtn();
    }

    /// <summary>
    /// On first launch this fires after InLoadScene's one-second wait; after a replay it waits
    /// until a transition such as CloseBtnIE sets HomeScene, which also calls BG_menu itself.
    /// </summary>
    public IEnumerator WaitForPlayMusicHome()
    {
        yield return new WaitUntil(() => THIS.gameState == GameState.HomeScene);
        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Uses the "First" trigger rather than "In" for the opening transition; the spin scene is
    /// hidden because the home screen replaces it.
    /// </summary>
    public IEnumerator InLoadScene()
    {
        gameState = GameState.WaitForPopup;
        animconvert.SetTrigger("First");
        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);
        animconvert.SetTrigger("Out");
        HomeScene.SetActive(true);
        SpinGameScene.SetActive(false);
        gameState = GameState.HomeScene;

        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);

        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);

        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Timeline: "Ready" shows for 1.2 s, then "Go" with its sound for 0.3 s, then the main
    /// animation starts and ShowPlayer runs 0.5 s later, so play begins about 2 s after Start.
    /// </summary>
    public IEnumerator InLoadReplay()
    {
        gameState = GameState.GetReady;
        SoundController.Sound.SoundGetReady();
        ReadyScene.SetActive(true);
        ReadyText.SetActive(true);
        GoText.SetActive(false);
        yield return new WaitForSeconds(1.2f);

        SoundController.Sound.SoundGo();
        ReadyText.SetActive(false);
        GoText.SetActive(true);

        yield return new WaitForSeconds(.3f);
        FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();
        ReadyScene.SetActive(false);
        StartAnimation.SetActive(true);
        FindObjectOfType<StartAnimation>().ShowStartAnimation();

        // Reward widgets are disabled during play; the close and home transitions re-enable them.
        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        // Integer Random.Range excludes the upper bound, so the result is 0 to 4 and each value
        // selects one of five tracks; for example, 3 plays BG_play4.
        RandomIntMusic = UnityEngine.Random.Range(0, 5);
        if(RandomIntMusic == 0)
        {
            MusicController.Music.BG_play1();
        }
        else if(RandomIntMusic == 1)
        {
            MusicController.Music.BG_play2();
        }
        else if(RandomIntMusic == 2)
        {
            MusicController.Music.BG_play3();
        }
        else if (RandomIntMusic == 3)
        {
            MusicController.Music.BG_play4();
        }
        else if (RandomIntMusic == 4)
        {
            MusicController.Music.BG_play5();
        }

        // gameState stays GetReady until ShowPlayer sets MainScene.
        Invoke("ShowPlayer", .5f);
    }

    /// <summary>
    /// Same sequence as InLoadReplay with different timing: 0.7 s of "Ready", then 0.5 s of "Go"
    /// before the Go sound, so ShowPlayer runs about 1.7 s after the start.
    /// </summary>
    public IEnumerator ReadyToMain()
    {
        gameState = GameState.GetReady;
        SoundController.Sound.SoundGetReady();
        ReadyScene.SetActive(true);
        ReadyText.SetActive(true);
        GoText.SetActive(false);
        yield return new WaitForSeconds(.7f);

        ReadyText.SetActive(false);
        GoText.SetActive(true);

        yield return new WaitForSeconds(.5f);
        SoundController.Sound.SoundGo();

        FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();

        ReadyScene.SetActive(false);
        StartAnimation.SetActive(true);
        FindObjectOfType<StartAnimation>().ShowStartAnimation();

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        RandomIntMusic = UnityEngine.Random.Range(0, 5);
        if (RandomIntMusic == 0)
        {
            MusicController.Music.BG_play1();
        }
        else if (RandomIntMusic == 1)
        {
            MusicController.Music.BG_play2();
        }
        else if (RandomIntMusic == 2)
        {
            MusicController.Music.BG_play3();
        }
        else if (RandomIntMusic == 3)
        {
            MusicController.Music.BG_play4();
        }
        else if (RandomIntMusic == 4)
        {
            MusicController.Music.BG_play5();
        }

        Invoke("ShowPlayer", .5f);
    }

    /// <summary>
    /// Switches to MainScene and reveals the weapons and enemy hidden in Start.
    /// </summary>
    public void ShowPlayer()
    {
        gameState = GameState.MainScene;
        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = true;
        Enemy.SetActive(true);
    }
    public void Click()
    {
        SoundController.Sound.ClickBtn();
    }

    //POPUP CONTROLLER
    public void ExitNoBtn()
    {
        // Cancelling the exit popup goes back home through CloseBtnIE.
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIE());
    }
    public void ExitYesBtn()
    {
        SoundController.Sound.ClickBtn();
        // Application.Quit has no effect in the Unity editor; it only closes a built player.
        Application.Quit();
    }

    public void OptionCloseBtn()
    {
        SoundController.Sound.ClickBtn();
        // CloseBtnIEADS runs the same steps as CloseBtnIE.
        StartCoroutine(CloseBtnIEADS());
    }

    public void VideoAdNoBtn()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIE());
    }

    public void ShopCloseBtn()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(CloseBtnIEADS());
        // The interstitial is requested at once, while the one-second close transition is still
        // running.
        AdmobBannerController.Instance.ShowInterstitial();
    }

    //PLAY SCENE CONTROLLER
    public void BackToHomeBtn()
    {
        SoundController.Sound.ClickBtn();
        // Returns to the home panel without reloading the scene.
        StartCoroutine(CloseBtnIE());
    }

    public void LoadHome()
    {
        // Everything below runs on this instance just before the scene reloads. Resetting
        // CheckReplay to 0 makes the next Start run the home intro.
        AdmobBannerController.Instance.ShowInterstitial();

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        CheckReplay = 0;
        // timeScale is global and survives the reload, so it is restored here in case the game was
        // paused.
        Time.timeScale = 1;
        SoundController.Sound.ClickBtn();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void LoadReady()
    {
        // Integer Range(1, 4) yields 1, 2 or 3, so the video ad is requested on roughly one call
        // in three.
        int RandomInt = UnityEngine.Random.Range(1, 4);

        if (RandomInt == 2)
        {
            FindObjectOfType<AdManagerUnity>().ShowAd("video");
        }

        SoundController.Sound.ClickBtn();

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // Set after the LoadScene call, but LoadScene completes on the next frame, so the new
        // scene's Start still sees 1 and runs the countdown.
        LevelManager.CheckReplay = 1;
    }

    public void LoadMain()
    {
        // Goes straight to gameplay, skipping the ready/go countdown.
        StartCoroutine(LoadMainScene());
    }

    public void LoadExit()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadExitPopup());
    }

    public void LoadVideoAds()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadVideoAdsPopup());
    }

    public void LoadOption()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadOptionPopup());
    }

    public void LoadShop()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadShopPopup());
    }

    public void LoadSpecialShop()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadSpecialShopPopup());
    }

    public void LoadSpinGame()
    {
        SoundController.Sound.ClickBtn();
        StartCoroutine(LoadSpinGameScene());
    }

    /// <summary>
    /// The gameState set here belongs to this instance, which the reload replaces; the new scene's
    /// Start decides its own state from CheckReplay.
    /// </summary>
    public void Replay()
    {
        AdmobBannerController.Instance.ShowInterstitial();
        gameState = GameState.MainScene;
        Time.timeScale = 1;
        SoundController.Sound.ClickBtn();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Needs an object named exactly "LevelManager" with an Animator among its children. gameState
    /// is set to WaitForPopup before the one-second wait, so no state-driven logic treats the
    /// screen as home until the "Out" trigger fires.
    /// </summary>
    IEnumerator CloseBtnIE()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        // The home panel and both reward groups come back only after the wait, between the "In"
        // and "Out" triggers.
        HomeScene.SetActive(true);

        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);

        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);

        animConvert.SetTrigger("Out");

        gameState = GameState.HomeScene;

        SoundController.Sound.WaitOpen();

        // Restarts the menu track, which also replaces any gameplay or spin music.
        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Same steps and timing as CloseBtnIE.
    /// </summary>
    IEnumerator CloseBtnIEADS()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        HomeScene.SetActive(true);

        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);

        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);

        animConvert.SetTrigger("Out");

        gameState = GameState.HomeScene;

        SoundController.Sound.WaitOpen();

        MusicController.Music.BG_menu();
    }

    IEnumerator HideStartAnimation()
    {
        StartAnimation.SetActive(false);
        // Yielding 0 waits one frame; the object is already hidden before that yield.
        yield return 0;
    }

    /// <summary>
    /// Same result as CloseBtnIE, but the trigger and sound come before the state change.
    /// </summary>
    IEnumerator LoadHomeScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        animConvert.SetTrigger("In");
        SoundController.Sound.WaitClose();
        gameState = GameState.WaitForPopup;
        yield return new WaitForSeconds(1f);

        HomeScene.SetActive(true);

        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);

        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);

        animConvert.SetTrigger("Out");

        gameState = GameState.HomeScene;

        SoundController.Sound.WaitOpen();

        MusicController.Music.BG_menu();
    }

    /// <summary>
    /// Only shows ReadyScene and sets GetReady; it does not start the countdown text or music.
    /// </summary>
    IEnumerator LoadReadyScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        ReadyScene.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.GetReady;

        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Does the same job as ShowPlayer plus the main animation, but after a one-second transition
    /// and without the ready/go countdown or a music change.
    /// </summary>
    IEnumerator LoadMainScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        FindObjectOfType<MainGameAnimtion>().ShowMaingameAnimation();

        GameObject.Find("PlayerWeapon1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("PlayerWeapon3").GetComponent<SpriteRenderer>().enabled = true;

        Enemy.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.MainScene;

        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Reward widgets are disabled while the transition runs and re-enabled once the spin scene is
    /// shown. HomeScene itself is left as it was.
    /// </summary>
    IEnumerator LoadSpinGameScene()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        animConvert.SetTrigger("In");

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        SpinGameScene.SetActive(true);

        animConvert.SetTrigger("Out");

        // FindObjectOfType only finds active objects, so SpinGameScene is activated first, letting
        // a SpinAnimation under it be found.
        FindObjectOfType<SpinAnimation>().ShowSpinAnimation();

        gameState = GameState.SpinGameScene;

        DailyRewardBtn.interactable = true;
        TimeObj.SetActive(true);
        GiftObj.SetActive(true);

        FreeRewardBtn.interactable = true;
        FreeTimeObj.SetActive(true);
        FreeGiftObj.SetActive(true);
        FreeCountObj.SetActive(true);

        SoundController.Sound.WaitOpen();
        MusicController.Music.BG_Spin();
    }

    /// <summary>
    /// Unlike the close coroutines, the home panel and widgets are hidden at once, before the wait,
    /// and the popup appears only after it.
    /// </summary>
    IEnumerator LoadOptionPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        HomeScene.SetActive(false);

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        OptionPopup.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.OptionPopup;

        SoundController.Sound.WaitOpen();
    }

    IEnumerator LoadShopPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        HomeScene.SetActive(false);

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        ShopPopup.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.ShopPopup;

        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// Sets the same ShopPopup state as the regular shop, so code that checks gameState cannot tell
    /// the two shops apart.
    /// </summary>
    IEnumerator LoadSpecialShopPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        HomeScene.SetActive(false);

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        SpecialShopPopup.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.ShopPopup;

        SoundController.Sound.WaitOpen();
    }

    IEnumerator LoadVideoAdsPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        HomeScene.SetActive(false);

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        VideoAdsPopup.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.VideoAdsPopup;

        SoundController.Sound.WaitOpen();
    }

    /// <summary>
    /// After the exit popup opens, a video ad is also requested.
    /// </summary>
    IEnumerator LoadExitPopup()
    {
        Animator animConvert = GameObject.Find("LevelManager").GetComponentInChildren<Animator>();

        gameState = GameState.WaitForPopup;
        animConvert.SetTrigger("In");

        HomeScene.SetActive(false);

        DailyRewardBtn.interactable = false;
        TimeObj.SetActive(false);
        GiftObj.SetActive(false);

        FreeRewardBtn.interactable = false;
        FreeTimeObj.SetActive(false);
        FreeGiftObj.SetActive(false);
        FreeCountObj.SetActive(false);

        SoundController.Sound.WaitClose();
        yield return new WaitForSeconds(1f);

        ExitPopup.SetActive(true);
        animConvert.SetTrigger("Out");

        gameState = GameState.ExitPopup;

        SoundController.Sound.WaitOpen();
        FindObjectOfType<AdManagerUnity>().ShowAd("video");
    }
}
