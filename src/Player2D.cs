/*
 * Controls the player character: it switches between weapon actors (child objects that carry an
 * Animator), turns input into animator states, and applies hits when a child forwards the OnDeal
 * animation event. Start resets the shared static counters and launches two coroutines that poll
 * LevelManager.THIS.gameState. One sets up UI references and actors once the state is MainScene.
 * The other disables the enemy managers and shows the coin panel once the state is GameOver.
 * Update runs the cooldown and combo timers, polls the keyboard, refreshes ammo and coin text, and
 * adds speed into the distance pos. Score, coins, combo and the kill count are kept here and
 * pushed to effect components, and GameOver compares the totals with DataManager's bests.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Player2D : MonoBehaviour
{
	/// <summary>
	/// Lives left. Damage removes one per hit, and the game ends when the count drops below 1.
	/// InitLife puts it back to 5.
	/// </summary>
	int life = 5;
	int actorTotal;
	/// <summary>
	/// firePrefabs, hitPrefabs, weapons and coolTimeList are indexed by actor number, so each needs
	/// at least as many entries as there are child Animators.
	/// </summary>
	public GameObject[] firePrefabs;
	public GameObject[] hitPrefabs;
	public GameObject[] actorList;
	public Sprite[] weapons;
	public float[] coolTimeList;
	
    private Sprite weapon;
	private Image weaponSprite;
	private Image progressSprite;
    private SpriteRenderer lightSprite;
	/// <summary>
	/// Local position of each actor's "Point" child. OnDeal adds it to the player position to place
	/// the fire prefab.
	/// </summary>
	private Vector3[] firePrefabPoints;
	private GameObject firePrefab;
	private GameObject hitPrefab;

	private ScoreEffect  scoreEffect;
	private CoinEffect  coinEffect;
	private ComboEffect comboEffect;
	private LifeEffect  lifeEffect;
	private DamageEffect damageEffect;

	private Animator[] animators;
	private Animator animator;
	/// <summary>
	/// Actor 0 has no ammo limit, actor 1 spends DataManager bullets and actor 2 spends bombs.
	/// </summary>
	private int actor;
	public int score;
	public int combo;
	public int coinReward;
	/// <summary>
	/// Distance travelled, accumulated as speed times deltaTime. GameOver rounds it to two decimals
	/// and reports it as the run distance.
	/// </summary>
	public float pos;
	public float speed;
	private int direction;
	private Transform tf;
    public Button ButtonJump;
    public GameObject JumShadow;
    /// <summary>
    /// Static flag that is true for the 0.3 s a jump lasts.
    /// </summary>
    public static bool isJump;

    public static float ScoreFinish;
    public static float DistanceFinish;

    public int checkpositionPlayer;

    public Text ScoreTex;
    public Text BestScoreTex;
    public Text DistanceTex;
    public Text BestDistanceTex;


    /// <summary>
    /// Set to 1 by GameOver when the run equals or beats the stored best. Start resets it.
    /// </summary>
    public static int checkNewBestScore;
    public static int checkNewBestDistance;
    public Text BulletCountTex;
    public Text BombCountTex;
    public GameObject Gun1ImgIcon;
    public GameObject IconBulletAttack;

    public Text BestScoreMainTex;
    public Text TotalScoreMainTex;

    /// <summary>
    /// Coins collected in this run. It is shown on the finish panel, and CoinAfterWatchAds credits
    /// it a second time.
    /// </summary>
    public int CoinShowFinish;
    public Text CoinShowFinishTex1;
    public Text CoinShowFinishTex2;
    public Text DoubleCoinShowFinishTex;
    public GameObject CoinShowFinishObj1;
    public GameObject CoinShowFinishObj2;
    public GameObject DoubleCoinShowFinishObj;
    public GameObject ImgLine;

    /// <summary>
    /// Static kill counter that SetCombo increments outside the special. SuperStickman reads it to
    /// fill its meter and resets it.
    /// </summary>
    public static int CountEnemyDie;
    public int ComboCount;

    private Vector3 dist;
    private Vector3 originPos;
    private GameObject tempPrefab;
    /// <summary>
    /// A negative value means the weapon is ready. Attack sets it to coolTimeMax, and Update counts
    /// it down by deltaTime.
    /// </summary>
    private float coolTime = -1f;
    private float coolTimeMax = 1f;
    /// <summary>
    /// SetCombo sets this window to comboTimeMax on each hit. When Update counts it below zero,
    /// combo resets, so it starts at -1 with no combo.
    /// </summary>
    private float comboTime = -1f;
    public float comboTimeMax = 3f;
    /// <summary>
    /// GameOver clears this and InitPlayer sets it again. Attack, Jump, Run, Back and SwapActor
    /// return early while it is false.
    /// </summary>
    private bool isInput = true;

    void Start()
    {
        // Static fields keep their values after this object is replaced, so a new player clears
        // them here.
        isSpecial = false;
        CountEnemyDie = 0;
        ComboCount = combo;
        ImgLine.SetActive(false);
        CoinShowFinishObj1.SetActive(false);
        CoinShowFinishObj2.SetActive(false);
        DoubleCoinShowFinishObj.SetActive(false);
        lightSprite = transform.Find("EffectWeapon3").GetComponent<SpriteRenderer>();
        lightSprite.enabled = false;
        JumShadow.SetActive(false);
        // Jump always lands on this point, so it must hold the resting position.
        originPos = transform.position;
        IconBulletAttack.SetActive(false);
        BulletCountTex.text = string.Empty;
        BombCountTex.text = string.Empty;
        Gun1ImgIcon.SetActive(false);
        checkNewBestScore = 0;
        checkNewBestDistance = 0;
        ScoreTex.text = string.Empty;
        BestScoreTex.text = string.Empty;
        DistanceTex.text = string.Empty;
        BestDistanceTex.text = string.Empty;
        ScoreFinish = 0;
        DistanceFinish = 0;
        

        tf = transform;


        // Both coroutines poll every frame until their game state appears, so their start order
        // does not matter.
        StartCoroutine(WaitForInitPlayer());
        StartCoroutine(WaitForDead());
    }
    #region EnemySpecial
  
    public static bool isSpecial;
    public Animator SpecialAnimator;
    public GroundEnemyManager _groundEnemyScript;
    public FlyingEnemyManager _flyingEnemyScript;
    public EnemyNormalManager _EnemyNormalScript;
    #endregion
    
    public System.Collections.IEnumerator WaitForDead()
    {
        // Until GameOver, nothing after this line runs.
        yield return new WaitUntil(() => LevelManager.THIS.gameState == GameState.GameOver);
        _groundEnemyScript.enabled = false;
        _flyingEnemyScript.enabled = false;
        _EnemyNormalScript.enabled = false;
        Stop();
        ImgLine.SetActive(false);
        CoinShowFinishObj1.SetActive(true);
        // Only the single-coin panel is shown here. CoinAfterWatchAds later swaps in the doubled
        // view.
        CoinShowFinishObj2.SetActive(false);
        DoubleCoinShowFinishObj.SetActive(false);
        SoundController.Sound.PlayerDie();
    }
    
	public System.Collections.IEnumerator WaitForInitPlayer()
	{
		yield return new WaitUntil (() => LevelManager.THIS.gameState == GameState.MainScene);
        
        // Every Animator under the player becomes an actor, in GetComponentsInChildren order, and
        // each must have a "Point" child or the loop below throws.
        animators = GetComponentsInChildren<Animator>();
        progressSprite = GameObject.Find("1MainScene/AttackBtn/Progress/Icon").GetComponent<Image>();
        weaponSprite = GameObject.Find("1MainScene/SwapWeapon/Icon").GetComponent<Image>();
		comboEffect = GameObject.Find("1MainScene/Combo").GetComponent<ComboEffect>();
        scoreEffect = GameObject.Find("1MainScene/Score").GetComponent<ScoreEffect>();
        coinEffect = GameObject.Find("1MainScene/Coin").GetComponent<CoinEffect>();
        lifeEffect = GameObject.Find("1MainScene/Life").GetComponent<LifeEffect>();
		damageEffect = GameObject.Find ("1MainScene/ImgDamage").GetComponent<DamageEffect>();

		actorTotal = animators.Length;
		actorList = new GameObject[actorTotal];
		firePrefabPoints = new Vector3[actorTotal];
		
		for (int i=0; i < actorTotal; i++) {
            GameObject actor = animators[i].gameObject;
			actorList[i] = actor;
			firePrefabPoints[i] = actor.transform.Find ("Point").localPosition;
		}
		
		// SetPlayer writes to weaponSprite and progressSprite, so it must run after the lookups
		// above.
		SetPlayer (0);
        InitLife();
        // Passing false shows zero at once, with no tween.
        SetScore(0,false);
        SetCoin(0,false);

    
    }

    void SetScore(int val,bool isTween){
		score = val;
		scoreEffect.SetScore (val,isTween);
	}
    void SetCoin(int val, bool isTween) {
        coinReward = val;
        coinEffect.SetCoin(val, isTween);
    }

    /// <summary>
    /// Each hit extends the combo window and raises combo. The combo display appears only from the
    /// second hit in a window, for example combo 2.
    /// </summary>
    void SetCombo(){
		if (isSpecial == false) {
			CountEnemyDie++;
		}
		comboTime = comboTimeMax;
		combo++;
        if (combo > 1)
        {
            comboEffect.SetCombo(combo);
        }
    }

	/// <summary>
	/// Counts the hit for the combo, then adds to both the displayed score and the static run total
	/// ScoreFinish.
	/// </summary>
	void AddScore(int val){
		SetCombo ();
		SetScore (score + val,true);
		ScoreFinish +=val;
	}

	/// <summary>
	/// Adds to the on-screen counter, the persistent DataManager balance and the run total at once.
	/// </summary>
	void AddCoin(int val){
        SetCoin(coinReward + val, true);
        DataManager.Instance.AddCoins(val);
        CoinShowFinish += val;
	}
    /// <summary>
    /// The run's coins were already added during play, so adding CoinShowFinish again doubles them.
    /// For example, 15 collected plus 15 here gives 30, matching DoubleCoinShowFinishTex.
    /// </summary>
    public void CoinAfterWatchAds()
    {
        CoinShowFinishObj1.SetActive(false);
        CoinShowFinishObj2.SetActive(true);
        DoubleCoinShowFinishObj.SetActive(true);
        ImgLine.SetActive(true);
        DataManager.Instance.AddCoins(CoinShowFinish);      

    }


    public void InitPlayerRe()
    {
        InitPlayer();
    }

    /// <summary>
    /// Repeats the MainScene setup without waiting for the state and re-enables input. Score and
    /// coin counters are left as they are.
    /// </summary>
    void InitPlayer()
    {
        animators = GetComponentsInChildren<Animator>();
        lightSprite = transform.Find("EffectWeapon3").GetComponent<SpriteRenderer>();
        lightSprite.enabled = false;
        progressSprite = GameObject.Find("1MainScene/AttackBtn/Progress/Icon").GetComponent<Image>();
        weaponSprite = GameObject.Find("1MainScene/SwapWeapon/Icon").GetComponent<Image>();
        comboEffect = GameObject.Find("1MainScene/Combo").GetComponent<ComboEffect>();
        scoreEffect = GameObject.Find("1MainScene/Score").GetComponent<ScoreEffect>();
        coinEffect = GameObject.Find("1MainScene/Coin").GetComponent<CoinEffect>();
        lifeEffect = GameObject.Find("1MainScene/Life").GetComponent<LifeEffect>();
        damageEffect = GameObject.Find("1MainScene/ImgDamage").GetComponent<DamageEffect>();

        actorTotal = animators.Length;
        actorList = new GameObject[actorTotal];
        firePrefabPoints = new Vector3[actorTotal];

        for (int i = 0; i < actorTotal; i++)
        {
            GameObject actor = animators[i].gameObject;
            actorList[i] = actor;
            firePrefabPoints[i] = actor.transform.Find("Point").localPosition;
        }

        SetPlayer(0);
        InitLife();
        isInput = true;
    }

    void InitLife(){
		life = 5;
		lifeEffect.InitLife ();
	}

	void SetLife(int val){
        lifeEffect.SetLife (val);
    }

    /// <summary>
    /// coolTimeMax is the list entry minus 0.33 s, so 1.5 gives 1.17. coolTime is set to -1 so the
    /// new weapon can fire at once. Only the chosen actor stays active, and Gun1ImgIcon is shown
    /// only for actor 0.
    /// </summary>
    void SetPlayer (int no) {
		actor = no;
		animator = animators [actor];
		firePrefab = firePrefabs [actor];
		hitPrefab = hitPrefabs [actor];
		weapon = weapons [actor];
		weaponSprite.sprite = weapon;
		coolTimeMax = coolTimeList [actor] - 0.33f;
		coolTime = -1;
		SetCoolTimeEffect ();

		for (int i=0; i < actorTotal; i++) {
			if (i == actor) {
				actorList [i].SetActive (true);

                if (i == 0)
                {
                    Gun1ImgIcon.SetActive(true);
                }
                if(i == 1)
                {
                    Gun1ImgIcon.SetActive(false);
                }
                if (i == 2)
                {
                    Gun1ImgIcon.SetActive(false);
                }
            } else {
				actorList [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Cycles through actors: with three actors, 2 goes back to 0. Stop zeroes speed on the old
	/// animator before SetPlayer deactivates it.
	/// </summary>
	public void SwapActor(){
		if (isInput == false) {
			return;
		}
		Stop ();
        SoundController.Sound.ClickBtn();
        SetPlayer ((actor + 1) % actorTotal);
	}

    /// <summary>
    /// Hits are ignored once life is below 1. The hit that takes the last life plays Death and
    /// calls GameOver in the same call.
    /// </summary>
    void Damage(){
		if (life < 1) {
			return;
		}
		
		if (life > 0) {
            SoundController.Sound.PlayerDamage();
            life--;
			SetLife (life);
			GotoState ("Damage");
			damageEffect.DrawEffect ();
            // Vibration depends on the player setting stored as VibrateStateInt equal to 1.
            if (SoundMusicButtonControll.VibrateStateInt == 1)
            {
                Handheld.Vibrate();
            }
        }

		if (life < 1) {
			GotoState ("Death");	
			transform.localPosition -= Vector3.forward * 10;
            GameOver ();
		}
	}

	/// <summary>
	/// Bomb detonation, run one second after OnDeal. It spawns the stored hit prefab and sends
	/// SafeDeath to every collider within radius 5 of a point 4 units ahead, then flashes the light
	/// sprite for 0.3 s.
	/// </summary>
	void CompleteDeal(){
        Instantiate(tempPrefab, tf.position + new Vector3(5f, 1f, 0), Quaternion.identity);
        Vector3 position = tf.position + 4 * Vector3.right;
		Collider2D[] colliders = Physics2D.OverlapCircleAll(position, 5f);
        foreach (Collider2D collider in colliders)
        {
            GameObject target = collider.gameObject;
            target.SendMessage("SafeDeath", SendMessageOptions.DontRequireReceiver);
        }

        lightSprite.enabled = true;
        StartCoroutine(DelayAction(0.3f, () =>
        {
            lightSprite.enabled = false;
        }));
    }
	/// <summary>
	/// Runs when PlayerActor forwards the animation event. The fire prefab spawns at the actor's
	/// Point offset. Actors 0 and 1 spawn the hit prefab at the fixed world point (-4.09, 0, 0),
	/// not next to the player.
	/// </summary>
	void OnDeal(){
		Instantiate(firePrefab,tf.position + firePrefabPoints [actor],Quaternion.identity);

		if (actor == 0) {
            
            Instantiate (hitPrefab, Vector3.right * -4.09f , Quaternion.identity);
            SoundController.Sound.ItemshotGun();
        }

		if (actor == 1) {
            Instantiate(hitPrefab, Vector3.right * -4.09f , Quaternion.identity);
            SoundController.Sound.ItemlongGun();
            DataManager.Instance.RemoveBullets(1);           
                    }
		if (actor == 2) {
            DataManager.Instance.RemoveBombs(1);
            // tempPrefab keeps the bomb's hit prefab for CompleteDeal. The early return skips the
            // immediate hit check below.
            tempPrefab = hitPrefab;
            StartCoroutine(DelayAction(1.0f, () =>
            {
                CompleteDeal();
            }));
         
            return;
		}

		// The hit area is a circle of radius 3 centred 3 units ahead of the player.
		Vector3 position = tf.position + 3 * Vector3.right;
		Collider2D[] colliders = Physics2D.OverlapCircleAll(position, 3f);

		if (colliders.Length > 0) {
			// Actor 0 damages only the nearest collider tagged Enemy. Other actors send Damage to
			// every collider in range, and objects without a Damage method ignore it.
			if (actor == 0) {
				Transform closest = null;	
				foreach (Collider2D collider in colliders) {
					Transform target = collider.transform;

					if (target.tag != "Enemy") {
						continue;
					}

					if (closest == null) {
						closest = target;						
						continue;
					}

					// Distances are measured from the player, not from the circle's centre.
					float d1 = Vector3.Distance(tf.position,closest.transform.position);
					float d2 = Vector3.Distance(tf.position,target.transform.position);

					if (d1 > d2) {
						closest = target;
					}
				}

				if (closest) {
					closest.gameObject.SendMessage ("Damage", SendMessageOptions.DontRequireReceiver);
				}

			}else {
				foreach (Collider2D collider in colliders) {
					GameObject target = collider.gameObject;
					target.SendMessage ("Damage", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	void GotoState(string some){
		animator.Play (some);	
	}

	/// <summary>
	/// The cooldown and progress bar restart even when actor 1 or 2 has no ammo. In that case a
	/// disabled-button sound plays instead of the Attack state.
	/// </summary>
	public void Attack(){		
		if (isInput == false) {
			return;
		}

		if (coolTime < 0) {
			coolTime = coolTimeMax;
			SetCoolTimeEffect ();

			if (actor == 0) {                
				GotoState ("Attack");
            }

            if (actor == 1 & DataManager.Instance.Bullets > 0)
            {
                GotoState("Attack");
            }

            if (actor == 1 & DataManager.Instance.Bullets <= 0)
            {
                SoundController.Sound.DisactiveButtonSound();
            }

            if(actor == 2 & DataManager.Instance.Bombs >0)
            {
                GotoState("Attack");
            }

            if (actor == 2 & DataManager.Instance.Bombs <= 0)
            {
                SoundController.Sound.DisactiveButtonSound();
            }

        }
	}

	void Attack2(){
		GotoState("Attack2");
	}

	void Attack3(){
		GotoState("Attack3");
	}

	/// <summary>
	/// DOJump goes to originPos with height 2, one bounce, in 0.3 s, then plays Move. Jumpy
	/// restores the button and shadow after the same 0.3 s.
	/// </summary>
	public void Jump(){
        if (isInput == false)
        {
            return;
            
        }
        isJump = true;
		ButtonJump.interactable = false;
        Sequence seq = DOTween.Sequence();
        GotoState("Jump");
        JumShadow.SetActive(true);
        seq.Append(transform.DOJump(originPos, 2, 1, 0.3f))
						.AppendCallback(() => GotoState("Move"));
        SoundController.Sound.JumpSound();
        StartCoroutine(Jumpy());
    }

    System.Collections.IEnumerator Jumpy()
    {
        yield return new WaitForSeconds(0.3f);
        ButtonJump.interactable = true;
        JumShadow.SetActive(false);
        isJump = false;
    }

	/// <summary>
	/// Run and Back only set a direction. UpdateMovement does the accelerating.
	/// </summary>
	public void Run(){
		if (isInput == false) {
			return;
		}
		direction = 1;
	}

	public void Back(){
		if (isInput == false) {
			return;
		}
		direction = -1;	
	}

	void Idle(){
		direction = 0;
	}

	/// <summary>
	/// Halts at once, with no deceleration, and updates the animator's Speed parameter.
	/// </summary>
	public void Stop(){
		direction = 0;
		speed = 0;
		animator.SetFloat("Speed", speed);
	}

	/// <summary>
	/// Speed is kept within ±0.8. At 0.03 per frame, reaching full speed from 0 takes 27 frames.
	/// </summary>
	void Move(float delta){
		speed = Mathf.Clamp(speed + delta,-0.8f,0.8f);
		animator.SetFloat("Speed",speed);
	}

	void _jump(float delta){
		speed = Mathf.Clamp(speed + delta,-0.8f,0.8f);
		animator.SetFloat("Speed",speed);
	}

    #region EnemySpecial
   
    /// <summary>
    /// The Invoke call schedules EndSpecial by name. While isSpecial is set, Update drives the
    /// effect each frame.
    /// </summary>
    public void SpecialAuto()
    {
        // Costs 200 coins and needs at least one enemy in the scene and no special running. The
        // special lasts 5 s.
        if (!isSpecial && DataManager.Instance.Coins >= 200 && GameObject.FindGameObjectWithTag("Enemy")){
            DataManager.Instance.RemoveCoins(200);
            SpecialAnimator.SetTrigger("Running");
            isSpecial = true;
            Invoke("EndSpecial", 5f);
        }
        else{
            SoundController.Sound.DisactiveButtonSound();
        } 
    }
    /// <summary>
    /// Ground and flying managers come back 3 s after the special ends. Until then, WaitForDead or
    /// TurnEnemyGround are the only code here that changes their enabled state.
    /// </summary>
    public void EndSpecial()
    {
        SpecialAnimator.SetBool("Running", false);
        isSpecial = false;
        Stop();
        Invoke("TurnEnemyGround", 3f);
    }
    public void TurnEnemyGround()
    {
        _groundEnemyScript.enabled = true;
        _flyingEnemyScript.enabled = true;
    }
    #endregion
    /// <summary>
    /// checkpositionPlayer holds pos rounded before this frame's step. At full speed 0.8, pos grows
    /// by 0.8 per second.
    /// </summary>
    void UpdateMovement(){
        checkpositionPlayer = Mathf.RoundToInt(pos);
        if (direction != 0) {
			Move(direction * 0.03f);
		} else {
			Stop();
		}
		pos += speed * Time.deltaTime;
	}

	System.Collections.IEnumerator PlayerDown(){
		yield return new WaitForEndOfFrame();
		Debug.Log ("Down");
	}

	/// <summary>
	/// Fill is 1 - coolTime/coolTimeMax, clamped. With coolTimeMax 0.67 and coolTime 0.335, the
	/// fill is 0.5. For actors 1 and 2 the bar is first shown if either stock remains, then hidden
	/// when that actor's own stock is empty. Actor 0 always shows a full bar.
	/// </summary>
	void SetCoolTimeEffect(){
		if (actor > 0) {
			if (DataManager.Instance.Bullets > 0 || DataManager.Instance.Bombs>0) {
				progressSprite.fillAmount = Mathf.Clamp (1 - coolTime/coolTimeMax,0,1);
				progressSprite.enabled = true;
			}
		}
        if (actor == 1 && DataManager.Instance.Bullets <= 0)
        {
            progressSprite.enabled = false;
        }
        if (actor == 2 && DataManager.Instance.Bombs <= 0)
        {
            progressSprite.enabled = false;
        }
        if (actor == 0)
        {
            progressSprite.enabled = true;
            progressSprite.fillAmount = 1;
        }
        
    }
    void Update()
    {
        // Every frame of the special, this keeps the ground and flying managers off and forces
        // forward movement. The first Enemy found fires SpecialWeapon only when its x lies between
        // -7.45 and 6.88 and Enemy2D._initEnemy is set; otherwise the disabled sound plays.
        if(isSpecial && LevelManager.THIS.gameState == GameState.MainScene) { 
            _groundEnemyScript.enabled = false;
            _flyingEnemyScript.enabled = false;
            Run();
            if (GameObject.FindGameObjectWithTag("Enemy"))
            {
                if (GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().transform.position.x > -7.45f)
                {
                    if (GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().transform.position.x < 6.88f && Enemy2D._initEnemy)
                    {
                        GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().SpecialWeapon();
                    }
                    else
                    {
                        SoundController.Sound.DisactiveButtonSound();
                    }
                }
                else
                {
                    SoundController.Sound.DisactiveButtonSound();
                }
            }
            else
            {
                SoundController.Sound.DisactiveButtonSound();
            }

            // Every collider within radius 4 of the player receives SafeDeath on each frame of the
            // special.
            Vector3 position = tf.position;
            Collider2D[] colliders = Physics2D.OverlapCircleAll(position, 4f);
            foreach (Collider2D collider in colliders)
            {
                GameObject target = collider.gameObject;
                target.SendMessage("SafeDeath", SendMessageOptions.DontRequireReceiver);
            }
        }

        // Finish-panel, best-score and coin texts are rewritten every frame, even before setup.
        CoinShowFinishTex1.text = string.Empty + CoinShowFinish;
        CoinShowFinishTex2.text = string.Empty + CoinShowFinish;
        DoubleCoinShowFinishTex.text = string.Empty + CoinShowFinish * 2;
        BestScoreMainTex.text = string.Empty + PlayerPrefs.GetFloat("BestScore");
        TotalScoreMainTex.text = string.Empty + DataManager.Instance.Coins;       
        
        if (actor == 0)
        {
            BulletCountTex.text = string.Empty;
            BombCountTex.text = string.Empty;
            IconBulletAttack.SetActive(false);
        }
        if (actor == 1)
        {
            IconBulletAttack.SetActive(true);
            BulletCountTex.text = string.Empty + DataManager.Instance.Bullets;
            BombCountTex.text = string.Empty;          
        }
        if (actor == 2)
        {
            IconBulletAttack.SetActive(false);
            BulletCountTex.text = string.Empty;
            
            BombCountTex.text = string.Empty + DataManager.Instance.Bombs;
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        // animator is null until setup finishes, so timers, keys and movement are skipped until
        // then.
        if (animator == null){
			return;
		}
		if (coolTime > 0) {
			coolTime -= Time.deltaTime;
			SetCoolTimeEffect ();
		}
		if ((coolTime < 0) && Input.GetKeyDown (KeyCode.Q)) {
			Attack ();
		}
		// These are two separate checks, so a countdown that crosses zero clears combo in the same
		// frame.
		if (comboTime > 0) {
			comboTime -= Time.deltaTime;
		} if (comboTime < 0) {
		    combo = 0;
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			Run ();
		}
		// Releasing an arrow key stops movement even while input is disabled.
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			direction = 0;
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			Back ();
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			direction = 0;
		}
		if (Input.GetKeyUp (KeyCode.End)) {
			Jump ();
		}
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			SwapActor ();
		}
		if (Input.GetKeyUp (KeyCode.Delete)) {
			// Pauses by setting timeScale to 0. Nothing in this class sets it back.
			Time.timeScale = 0f;
		}
		UpdateMovement ();
	}

	/// <summary>
	/// Setting GameOver here also releases the WaitForDead coroutine. pos is rounded to two
	/// decimals, so 12.3456 becomes 12.35. Ties with the best score or distance count as new bests,
	/// and negative distance is reported as 0.
	/// </summary>
	void GameOver(){
        LevelManager.THIS.gameState = GameState.GameOver;
        isInput = false;
        pos = Mathf.Round(pos * 100.0f) / 100.0f;

        if (ScoreFinish >= DataManager.Instance.BestScore)
        {         
            checkNewBestScore = 1;
            DataManager.Instance.NewBestScore(ScoreFinish);
        }
        DistanceFinish = pos;
        if (DistanceFinish <= 0)
        {
            DistanceFinish = 0;
        }

        if (DistanceFinish >= DataManager.Instance.BestDistance)
        {
            checkNewBestDistance = 1;
            DataManager.Instance.NewBestDistance(DistanceFinish);
        }
        ScoreTex.text = string.Empty + ScoreFinish;
        BestScoreTex.text = string.Empty + DataManager.Instance.BestScore;
        DistanceTex.text = string.Empty + DistanceFinish + "m";
        BestDistanceTex.text = string.Empty + DataManager.Instance.BestDistance + "m";
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 holds the callback back.
    /// </summary>
    System.Collections.IEnumerator DelayAction(float dTime, System.Action callback)
    {
        yield return new WaitForSeconds(dTime);
        callback();
    }
}
