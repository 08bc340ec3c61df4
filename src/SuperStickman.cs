/*
 * Fills a power meter from Player2D.CountEnemyDie at one twentieth per kill. When the meter is
 * full, it triggers the special weapon of an enemy in range and shows the power animation. Update
 * reads the count every frame, so 10 kills give a fill of 0.5. Image fillAmount clamps to 1, so 20
 * or more kills read as full. EndSpecical clears the count 3 s after the first shot, which empties
 * the meter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperStickman : MonoBehaviour {

	public Image fillMountImg;
	public int ScoreStack;

	void Start () {
		ScoreStack = 0;
		ScoreStack = Player2D.CountEnemyDie;
		fillMountImg.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		ScoreStack = Player2D.CountEnemyDie;
		Addscore(ScoreStack);
		// With the meter full and no Enemy-tagged object, the disabled sound plays every frame.
		// Otherwise the power animation shows, and an enemy fires only when its x is between -4.5
		// and 7 and Enemy2D._initEnemy is set.
		if (fillMountImg.fillAmount == 1)
		{
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                SoundController.Sound.DisactiveButtonSound();
            }
            else
            {
                if (GameObject.FindGameObjectWithTag("Enemy"))
                {
                    if (GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().transform.position.x > -4.5f)
                    {
                        if (GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().transform.position.x < 7f && Enemy2D._initEnemy)
                        {
                            GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy2D>().SpecialWeapon();
                            // The meter empties 3 s after the first shot, when EndSpecical clears the kill count.
                            if (!IsInvoking("EndSpecical"))
                                Invoke("EndSpecical", 3f);
                        }
                    }
                }
                FindObjectOfType<PowerOnAnimation>().ShowPowerAnimation();
            }            
        }			
	}

	public void EndSpecical(){
		Player2D.CountEnemyDie = 0;			
		FindObjectOfType<PowerOnAnimation>().HidePowerAnimation();		
	}

    private void Addscore(float score)
    {
        // score is a float here, so this is real division: 7 kills give 0.35.
        float flpercent = score / 20;
        fillMountImg.fillAmount = flpercent;
    }
}
