/*
 * Runs the main menu: up to four screens are shown by moving one parent object vertically, the
 * back key steps back through them, and OnGUI draws an options overlay for the throw-start mode
 * and the audio mute. Screen index, throw mode and mute flag are saved to PlayerPrefs as they
 * change and reloaded in Start, and the swipe input code reads the throw mode under the same
 * staticPos key. The ad banner shows only while the overlay is open and is removed before a level
 * loads.
 */
using UnityEngine;
using System;

public class MenuAction : MonoBehaviour {
	TextControl textScript;
	AdMobPlugin adBanner;
	LoadingScreen loadingScript;
	private int currentScreen = 1;
	public GameObject screens;
	private bool moving = false;
	private float LerpTime;
	public GUISkin menuSkin;
	public GUISkin labelSkin;
	public GUISkin buttonSkin;
	public Texture pauseBackground;
	
	public bool optionsGUI = false;
	/// <summary>
	/// Holds a boxed int, 0 for sound on and 1 for muted, so it is compared with object.Equals
	/// rather than ==.
	/// </summary>
	private object audioActive;
	public Texture audioOn;
	public Texture audioOff;
	private int staticPos;
	bool showList;
	int listEntry;
	GUIContent[] list;
	GUIStyle listStyle;
	bool picked;
	
	/// <summary>
	/// An existing object named AdMob is reused if present, so returning to the menu does not add a
	/// second banner plugin. A LoadingBackground object must exist, or GetComponent is called on
	/// null and throws.
	/// </summary>
	public virtual void  Awake (){
		textScript = (TextControl)gameObject.GetComponent(typeof(TextControl));
		loadingScript = (LoadingScreen)GameObject.Find("LoadingBackground").GetComponent(typeof(LoadingScreen));
		
		if(GameObject.Find("AdMob") == null){
			var container = new GameObject();
			container.name = "AdMob";
			adBanner = (AdMobPlugin)container.AddComponent(typeof(AdMobPlugin));
		} else {
			adBanner = (AdMobPlugin)GameObject.Find("AdMob").GetComponent(typeof(AdMobPlugin));
		}
	}
	
	public virtual void  Start (){
		// currentScreen, staticPos and audioActive are read back from PlayerPrefs, so the menu
		// reopens on the last screen with the last options; unset keys give 0, but currentScreen 1.
		currentScreen = PlayerPrefs.GetInt("currentScreen", 1);
		staticPos = PlayerPrefs.GetInt("staticPos");
		audioActive = PlayerPrefs.GetInt("audioActive");
		
		// Screen 1 is the resting position, so only higher screens need a move.
		if(currentScreen > 1)
			moveScreen(currentScreen);
		if(object.Equals(audioActive, 1))
			AudioListener.volume = 0;
		
		if(GameObject.Find("levelMusic") != null)
			UnityEngine.Object.Destroy(GameObject.Find("levelMusic"));
		
		list = new GUIContent[2];
		list[0] = new GUIContent("From Finger");
		list[1] = new GUIContent("From Center");
		listStyle = new GUIStyle();
		listStyle.normal.textColor = Color.white;
		// A 2x2 all-white texture serves as the hover background of the popup entries.
		var tex = new Texture2D(2, 2);
		var theColors = new Color[4];
		for (int i = 0; i < theColors.Length; i++)
			theColors[i] = Color.white;
		tex.SetPixels(theColors);
		tex.Apply();
		listStyle.hover.background = tex;
		listStyle.onHover.background = tex;
		listStyle.padding.left = listStyle.padding.right = listStyle.padding.top = listStyle.padding.bottom = 4;
		listStyle.fontSize = 50;
	}
	
	public virtual void  Update (){
		// The back key closes the overlay first; otherwise screen 1 quits, screen 2 returns to 1
		// and any other screen returns to 2.
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			if(optionsGUI == true) {
				optionsGUI = false;
			}
			else {
				if(currentScreen == 1) 
					quit();
				else if(currentScreen == 2)
					moveScreen(1);
				else moveScreen(2);
			}
		}
	
		// Checked every frame, so the banner follows the overlay state without separate open and
		// close calls.
		if(optionsGUI == true)
			adBanner.Show();
		else adBanner.Hide();
	}
	
	/// <summary>
	/// Each screen is a fixed Y offset of the screens object; for example, screen 3 puts it at Y
	/// 4.85 and keeps X and Z. A value outside 1 to 4 moves nothing but is still stored and saved.
	/// </summary>
	public virtual void moveScreen(int toScreen){
		if(toScreen == 1) {
			var pos = screens.transform.position; screens.transform.position = new Vector3(pos.x, 0f, pos.z);
		} else if(toScreen == 2) {
			var pos = screens.transform.position; screens.transform.position = new Vector3(pos.x, 2.15f, pos.z);
		} else if (toScreen == 3) {
			var pos = screens.transform.position; screens.transform.position = new Vector3(pos.x, 4.85f, pos.z);
		} else if (toScreen == 4) {
			var pos = screens.transform.position; screens.transform.position = new Vector3(pos.x, 7.35f, pos.z);
		}
		currentScreen = toScreen;
		PlayerPrefs.SetInt("currentScreen", currentScreen);
	}
	
	public virtual void quit(){
		Application.Quit();	
	}
	
	public virtual void loadLevel(int scene){
		LoadingScreen.show();
		adBanner.Remove();
		Application.LoadLevel(scene);
	}
	
	public virtual void OnGUI (){
		if(optionsGUI == true) {
			GUI.skin = menuSkin;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pauseBackground);
			GUI.Label(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.5f - 450, 1000, 150), "Options");
			
			GUI.skin = labelSkin;
			GUI.Label(new Rect(Screen.width * 0.5f - 600, Screen.height * 0.5f - 200, 1000, 140), "Throw Starts");
			GUI.skin = buttonSkin;
			// The closed popup shows the current choice, so staticPos has to be 0 or 1 to index
			// the two entries.
			if (Popup.List (new Rect (Screen.width * 0.5f + 100, Screen.height * 0.5f - 180, 500, 100), ref showList, ref listEntry, new GUIContent(list[staticPos]), list, listStyle ))
				picked = true;
			// picked is never cleared here, so after the first selection staticPos follows
			// listEntry and is saved on every OnGUI call while the overlay is open.
			if (picked == true) {
				staticPos = listEntry;
				PlayerPrefs.SetInt("staticPos", staticPos);
			}
			
			GUI.skin = labelSkin;
			GUI.Label(new Rect(Screen.width * 0.5f - 280, Screen.height * 0.5f - 40, 500, 140), "Audio");
			// The toggle is an empty button laid over the icon at the same rect: pressing the on
			// icon mutes, and pressing the off icon restores volume 1.
			if(object.Equals(audioActive, 0)) {
				GUI.DrawTexture(new Rect(Screen.width * 0.5f + 100, Screen.height * 0.5f - 40, 140, 140), audioOn);
				
				if (GUI.Button (new Rect (Screen.width * 0.5f + 100, Screen.height * 0.5f - 40, 140, 140), "")) {
					audioActive = 1;
					PlayerPrefs.SetInt("audioActive", (int) audioActive);
					AudioListener.volume = 0;
		      	}
			} else {
				GUI.DrawTexture(new Rect(Screen.width * 0.5f + 100, Screen.height * 0.5f - 40, 140, 140), audioOff);
				
				if (GUI.Button (new Rect (Screen.width * 0.5f + 100, Screen.height * 0.5f - 40, 140, 140), "")) {
					audioActive = 0;
					PlayerPrefs.SetInt("audioActive", (int) audioActive);
					AudioListener.volume = 1;
		      	}
			}
			
        	if (GUI.Button (new Rect (Screen.width * 0.5f - 225, Screen.height * 0.5f + 220, 450, 140), "Back")) {
            	optionsGUI = false;
        	}
		}
	}
}
