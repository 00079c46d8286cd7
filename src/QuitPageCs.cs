/*
 * Shows and hides a quit panel by scaling it between zero and one, and dims the menu with Menu's
 * black background. Clicks on the panel's buttons are found by raycast on collider names.
 */
using UnityEngine;

public class QuitPageCs : MonoBehaviour {

	public GameObject quitPage;

	// Use this for initialization
	void Start () 
	{
		quitPage.transform.localScale = new Vector3(0,0,0);
	}
	public void CheckQuit()
	{
		print ("check");
		// Any scale other than exactly (1,1,1) counts as hidden, so one call opens the panel and
		// the next closes it.
		if (quitPage.transform.localScale != new Vector3 (1, 1, 1)) {
			quitPage.transform.localScale = new Vector3 (1, 1, 1);
			Menu._instance.blackBg.SetActive (true);
		} else {
			Menu._instance.blackBg.SetActive (false);
			quitPage.transform.localScale = new Vector3 (0, 0, 0);
		}
	}
	void CancelQuit()
	{
		quitPage.transform.localScale = new Vector3(0,0,0);
		Menu._instance.blackBg.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100))
		{
			if (Input.GetMouseButtonDown (0))
			{
				print (hit.collider.name);
				if( hit.collider.name == "yesBtnQuit")
				{
					Application.Quit();
				}
				if(hit.collider.name == "noBtnQuit")
				{
					// Closing waits 0.3 seconds.
					Invoke("CancelQuit",0.3f);
				}
				if( hit.collider.name == "ExitAd")
				{
					Debug.Log("AfterClick");
					ExitPageImage.obj.AfterClick();
				}
			}
		}
	}
}
