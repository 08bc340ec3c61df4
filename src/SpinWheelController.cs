/*
 * Shows the outcome of a spin-wheel prize and keeps the coin, bullet and bomb counters up to date.
 * Each SpinResult method writes a message, adds its fixed reward through DataManager.Instance, and
 * schedules the message to be cleared after two seconds. Update copies the three totals into their
 * texts every frame, so a reward appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinWheelController : MonoBehaviour {

	public Text ResultTex;
	public Text CoinTex;
	public Text BulletTex;
	public Text BombTex;
	// Use this for initialization
	void Start () {

		ResultTex.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {

		// Concatenating with string.Empty turns each count into text.
		BombTex.text = string.Empty + DataManager.Instance.Bombs;
		BulletTex.text = string.Empty + DataManager.Instance.Bullets;
		CoinTex.text = string.Empty + DataManager.Instance.Coins;

	}

	public void DisableResultText()
	{
		ResultTex.text = string.Empty;
	}
	/// <summary>
	/// Behaves the same as DisableResultText; the SpinResult methods schedule only
	/// DisableResultText.
	/// </summary>
	public void DisableResultText1()
	{
		ResultTex.text = string.Empty;
	}
	public void SpinResult1()
	{
		ResultTex.text = "Congrats! +10 Coins";
		DataManager.Instance.AddCoins(10);
		// Invoke finds DisableResultText by name. A second spin within two seconds adds another
		// pending clear, so the earlier one can blank the newer message early.
		Invoke("DisableResultText",2f);
	}

	public void SpinResult2()
	{
		ResultTex.text = "Congrats! +50 Coins";
		DataManager.Instance.AddCoins(50);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult3()
	{
		ResultTex.text = "Congrats! +5 Bombs";
		DataManager.Instance.AddBombs(5);
		Invoke("DisableResultText",2f);
	}

	/// <summary>
	/// Gives the same +10 coins as SpinResult1.
	/// </summary>
	public void SpinResult4()
	{
		ResultTex.text = "Congrats! +10 Coins";
		DataManager.Instance.AddCoins(10);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult5()
	{
		ResultTex.text = "Congrats! +20 Bombs";
		DataManager.Instance.AddBombs(20);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult6()
	{
		ResultTex.text = "Congrats! +10 Bullets";
		DataManager.Instance.AddBullets(10);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult7()
	{
		ResultTex.text = "Congrats! +200 Coins";
		DataManager.Instance.AddCoins(200);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult8()
	{
		ResultTex.text = "Congrats! +20 Bullets";
		DataManager.Instance.AddBullets(20);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult9()
	{
		ResultTex.text = "Congrats! +40 Bullets";
		DataManager.Instance.AddBullets(40);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult10()
	{
		ResultTex.text = "Congrats! +5 Coins";
		DataManager.Instance.AddCoins(5);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult11()
	{
		ResultTex.text = "Congrats! +10 Bombs";
		DataManager.Instance.AddBombs(10);
		Invoke("DisableResultText",2f);
	}

	public void SpinResult12()
	{
		ResultTex.text = "Congrats! +30 Coins";
		DataManager.Instance.AddCoins(30);
		Invoke("DisableResultText",2f);
	}
}
