/*
 * Store screen: shows the player's total money and a price label for each product, and starts a
 * purchase through GoogleIAB for the product behind each button. Btn1 to Btn8 are public so UI
 * buttons can call them; each plays a click sound and buys the allSkus entry at its own index.
 * Escape or BAck returns to Menu_San.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {

	public AudioClip  btnSound;
	public Text totalMoneyTxt;
	public static Store _instance;
	public Text[] BuyPrices;

	void Start(){
		for (int i = 0; i < BuyPrices.Length; i++) {
			// Each label shows the string stored under its SKU, or "BUY" when none is stored.
			// allSkus must have at least as many entries as BuyPrices.
			BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i],"BUY");
		}
		_instance = this;
		// A missing total money value reads as 0.
		totalMoneyTxt.text = PlayerPrefs.GetInt ("totalmoney").ToString ();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			print("escape");
			Application.LoadLevel ("Menu_San");
		}
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// Raycast clicks here only print the hit button's name; buying goes through the Btn
		// methods.
		if (Physics.Raycast(ray, out hit, 100)){
			if (Input.GetMouseButtonDown (0)){
				if(hit.collider.name == "buy_btn1" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn2" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn3" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn4" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn5" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn6" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn7" ){
					print (hit.collider.name);
				}
				if(hit.collider.name == "buy_btn8" ){
					print (hit.collider.name);
				}
			}
		}
	}
	/// <summary>
	/// Indexes 0 to 7 in Btn1 to Btn8 must line up with the order of allSkus.
	/// </summary>
	public void Btn1() {
		print ("bt1");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [0]);
	}
	
	public void Btn2() {
		print ("Btn2");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [1]);
	}
	
	public void Btn3() {
		print ("Btn3");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [2]);
	}
	
	public void Btn4() {
		print ("Btn4");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [3]);
	}
	
	public void Btn5() {
		print ("Btn5");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [4]);
	}
	
	public void Btn6() {
		print ("Btn6");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [5]);
	}
	
	public void Btn7() {
		print ("Btn7");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [6]);
	}
	
	public void Btn8() {
		print ("Btn8");
		AudioSource.PlayClipAtPoint(btnSound, Camera.main.transform.position);
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus [7]);
	}
	/// <summary>
	/// Loads the menu scene directly, unlike PauseGame, which goes through the loading scene.
	/// </summary>
	public void BAck(){
		print ("StoreBack");
		AudioSource.PlayClipAtPoint (btnSound, Camera.main.transform.position);
		Application.LoadLevel ("Menu_San");
	}
}
