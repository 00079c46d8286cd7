/*
 * Maps the Escape key to back navigation. In the Menu scene it calls the Menu method for the
 * current page; on the level result scenes it reloads Menu, flagged to open at gun selection.
 */
using UnityEngine;

public class NavigationBack : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Navigate ();
	}
	
	void Navigate()
	{
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			if( Application.loadedLevelName == "Menu" )
			{
				// None of the called methods changes currentPage immediately, so only one branch
				// runs per key press.
				if( Menu.currentPage == "gunselection" )
				{
					Menu._instance.ShowMenu();
				}
				if( Menu.currentPage == "levelselection" )
				{
					Menu._instance.ShowGunSelectionFrmLs();
				}
				if( Menu.currentPage == "store" || Menu.currentPage == "settings" )
				{
					Menu._instance.ShowMenuFromStore();
				}
				if( Menu.currentPage == "menu")
				{
					FindObjectOfType<QuitPageCs>().CheckQuit();
				}
			}
			if( Application.loadedLevelName == "LevelComplete" || Application.loadedLevelName == "LevelFailedd" )
			{
				Menu.fromLevelComplete = true;
				Application.LoadLevel("Menu");
			}
		}
	}
}
