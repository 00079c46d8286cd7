/*
 * Runs a once-per-second countdown of Minutes and Seconds on an object kept across scene loads,
 * showing it as M:SS in TimerGui. When both reach zero, the timer restarts at ten minutes and sets
 * the static FreeGiftWon flag. The gift popup then opens half a second later, at once if the
 * LevelComplete scene is loaded, or otherwise the next time that scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FreeGiftTimer : MonoBehaviour
{

    public Text TimerGui;
    public float Minutes;
    public float Seconds;

    public static bool FreeGiftWon;

    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
        StartCoroutine(Wait());

    }

    void OnLevelWasLoaded()
    {
        if (Application.loadedLevelName == "LevelComplete")
        {
            ShowFreeGift();
        }
    }

    public void MinusMinute()
    {
        Minutes--;
    }

    public void MinusSeconds()
    {
        Seconds--;
        if (Seconds < 10)
        {
            TimerGui.text = Minutes + ":0" + Seconds;
        }
        if (Seconds > 9)
        {
            TimerGui.text = Minutes + ":" + Seconds;
        }
    }

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        CountDown();
        StartCoroutine(Wait());
    }

    public void StopTimer()
    {
		Seconds = 0;
		Minutes = 0;
	}

	/// <summary>
	/// Example: at 1:00, Minutes drops to 0 and Seconds becomes 60, then MinusSeconds shows 0:59.
	/// </summary>
	public void CountDown ()
	{
		if (Seconds <= 0) {
			MinusMinute ();
			Seconds = 60;
		}
		
		if (Minutes >= 0) {
			MinusSeconds ();
		}
		
		if (Minutes <= 0 && Seconds <= 0) {
			Debug.Log ("Time Up");
			Minutes = 10;
			Seconds = 0;
			FreeGiftWon = true;
			if (Application.loadedLevelName == "LevelComplete") {
				ShowFreeGift ();
			}
		}
	}

	void ShowPopUp ()
	{
		LevelCompleteCs._instance.freeGiftPopup.SetActive (true);
	}

	void ShowFreeGift ()
	{
		
		if (FreeGiftWon) {	
			print ("you won free gift");
			Invoke ("ShowPopUp", 0.5f);
		}
		
	}
}
