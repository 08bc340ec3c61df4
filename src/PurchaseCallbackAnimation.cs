/*
 * Shows a purchase-success message with a timed animation. A static THIS points at the most
 * recently started instance. Update rewrites the text every frame from stateIAP, which is set
 * outside this class. ShowPurchaseAnimation plays the animation and stops it 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseCallbackAnimation : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it stays null until an instance has started; Update reads stateIAP through
	/// it rather than through this.
	/// </summary>
	public static PurchaseCallbackAnimation THIS;
	public GameIAPstate stateIAP;

	public Animator PurchaseAnimator;
	public Text TextCallback;
	// Use this for initialization
	void Start () {

		THIS = this;
		if(PurchaseAnimator == null)
		{
			PurchaseAnimator = gameObject.GetComponent<Animator>();
		}
		// Cleared so nothing shows until Update finds a stateIAP that matches one of its pack
		// states.
		TextCallback.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
	  	// Each pack state maps to a fixed coin count; a state matching none of them leaves the
	  	// previous text as it was.
	  	if(THIS.stateIAP == GameIAPstate.IAP1)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +1000 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAP2)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +2500 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAP3)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +6500 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAP4)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +30000 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAP5)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +100000 Coins";
		}
		
		if(THIS.stateIAP == GameIAPstate.IAPEVEN1)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +1400 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPEVEN2)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +3500 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPEVEN3)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +9800 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPEVEN4)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +20000 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPEVEN5)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +48000 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPEVEN6)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +160000 Coins";
		}

		if(THIS.stateIAP == GameIAPstate.IAPSALE1)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +6500 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPSALE2)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +30000 Coins";
		}
		if(THIS.stateIAP == GameIAPstate.IAPSALE3)
		{
			TextCallback.text = "PURCHASE SUCCESS!    +100000 Coins";
		}
	}
	public void ShowPurchaseAnimation()
	{
		if(PurchaseAnimator == null)
			return;
		PurchaseAnimator.SetTrigger("Running");

		// Invoke finds HideStartAnimation by name after 1.5 seconds, so renaming that method
		// silently stops the hide.
		Invoke("HideStartAnimation", 1.5f);
	}

	public void HideStartAnimation()
	{
		if(PurchaseAnimator == null)
			return;
		PurchaseAnimator.SetBool("Running", false);

	}
}
