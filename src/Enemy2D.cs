using UnityEngine;

/// <summary>
/// An enemy. During play it walks left toward the hero; reaching him it hurts him unless he is
/// jumping, then leaves without reward. Killed, it pays its score and coins to the hero.
/// </summary>
public class Enemy2D : MonoBehaviour
{
    /// <summary>
    /// Set once an enemy has started; both specials wait for it.
    /// </summary>
    public static bool _initEnemy;

    public int hp = 1;
    public int score = 10;
    public int coin = 1;
    public float speed = 2f;

    private GameObject player;
    private bool isDead;

    void Start()
    {
        player = GameObject.Find("Player");
        _initEnemy = true;
    }

    void Update()
    {
        if (isDead || LevelManager.THIS.gameState != GameState.MainScene)
        {
            return;
        }

        transform.position -= Vector3.right * speed * Time.deltaTime;

        // Within one unit of the hero, it has reached him.
        if (transform.position.x <= player.transform.position.x + 1f)
        {
            if (!Player2D.isJump)
            {
                player.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
            }
            isDead = true;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// A gun or rifle hit: one hit point less, and death at none.
    /// </summary>
    void Damage()
    {
        if (isDead)
        {
            return;
        }
        SoundController.Sound.HitEnemy();
        hp--;
        if (hp <= 0)
        {
            Die();
        }
    }

    /// <summary>
    /// The bomb blast and the paid special kill at once.
    /// </summary>
    void SafeDeath()
    {
        Die();
    }

    public void SpecialWeapon()
    {
        if (isDead)
        {
            return;
        }
        SoundController.Sound.SpecialWeaponSound();
        Die();
    }

    void Die()
    {
        if (isDead)
        {
            return;
        }
        isDead = true;
        player.SendMessage("AddScore", score, SendMessageOptions.DontRequireReceiver);
        player.SendMessage("AddCoin", coin, SendMessageOptions.DontRequireReceiver);
        SoundController.Sound.EnemyDeath();
        Destroy(gameObject);
    }
}
