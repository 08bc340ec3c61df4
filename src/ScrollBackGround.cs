/*
 * Moves the background left in step with the player's pos, scaled by speed and wrapped every 32.76
 * units so it repeats.
 */
using UnityEngine;

public class ScrollBackGround : MonoBehaviour
{
    public float speed;
    private Player2D player;
    private GameState gameStart;
    private float tw = 32.76f;

    void Start()
    {
        GameObject go = GameObject.Find("Player");
        if (go)
        {
            player = go.GetComponent<Player2D>();
        }
    }

    void Update()
    {
        if (player == null)
            return;

        float newPosX = player.pos * speed;
        // Wraps to one tile width, e.g. 70 becomes 70 - 2*32.76 = 4.48.
        newPosX = newPosX - (int)(newPosX / tw) * tw;

        Vector3 position = transform.position;

        transform.position = new Vector3(newPosX * -1, position.y, position.z);
    }
}
