using System;

[Serializable]
public class TextControl : UnityEngine.MonoBehaviour
{
	// Attach this to each text prefab
	private MenuAction menuScript;

	public int button;
	public int area;
	public int level;
	int unlock;
	public int moveToScreen;

	// Use this for initialization
	public virtual void Awake ()
	{
		menuScript = (MenuAction)UnityEngine.Camera.main.GetComponent(typeof(MenuAction));
	}

	public virtual void Start ()
	{
		// A missing key reads as 0 and is raised to 1 here, so level 1 is always reachable.
		unlock = UnityEngine.PlayerPrefs.GetInt("unlock");

		if(unlock < 1)
		{
			unlock = 1;
			UnityEngine.PlayerPrefs.SetInt("unlock", unlock);
		}

		// Destroy the areas that are still locked
		if(unlock > 72)
		{
		}
		else if(unlock > 48)
		{
			if(area == 4)
				UnityEngine.Object.Destroy(this.gameObject);
		}
		else if(unlock > 24)
		{
			if(area == 4)
				UnityEngine.Object.Destroy(gameObject);
			else if(area == 3)
				UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			if(area == 4)
				UnityEngine.Object.Destroy(gameObject);
			else if(area == 3)
				UnityEngine.Object.Destroy(this.gameObject);
			else if(area == 2)
				UnityEngine.Object.Destroy(this.gameObject);
		}

		// Removes any level entry above the stored unlock count, so with unlock 5 the entries for
		// levels 6 to 96 are destroyed.
		for(int i=2; i<97; i++)
		{
			if(i > unlock && i == level)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		for (int i = 0; i < UnityEngine.Input.touchCount; ++i)
		{
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
			UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();

			// Process touch...
			// When touching levels, also make sure they are not locked
			if(UnityEngine.Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject)
			{
				switch (touch.phase)
				{
				case UnityEngine.TouchPhase.Began:
					// While the options panel is open, all menu text ignores touches.
					if(!menuScript.optionsGUI)
					{
						if(button == 2) // Option button
							menuScript.optionsGUI = true;

						if(button == 3) // Quit button
							UnityEngine.Camera.main.SendMessage("quit");
							
						if(level > 0)
						{
							if(level == 1) // The first level is unlocked by default
							{
								UnityEngine.PlayerPrefs.SetInt("level", level);
								menuScript.loadLevel(1);
							}
							else
							{
								// All other levels must be unlocked
								for(int j = 2; j <= unlock; j++)
								{
									if(level == j)
									{
										// Remember level choice
										UnityEngine.PlayerPrefs.SetInt("level", level);

										// Levels map to scenes in groups of five from scene 2 on,
										// so level 7 loads scene 3 and level 12 loads scene 4.
										menuScript.loadLevel((level / 5) + 2);
									}
								}
							}
						}
						
						// Screen moves are checked separately, so one entry can both load and
						// move.
						if(moveToScreen > 0)
							UnityEngine.Camera.main.SendMessage("moveScreen", moveToScreen);
					}
					break;
				}
			}
		}
	}
}
