using System;
using System.Collections.Generic;
using System.Collections;

[Serializable]
public class TouristBehavior : UnityEngine.MonoBehaviour
{
	UnityEngine.CharacterController controller;
	SwipeDetector swipeScript;

	bool hit;

	//enemy vars
	float speed = 2.0f;
	float walkTime = 5.0f;

	int timecheck;
	float lastUpdate;

	string type;
	// Check state of enemy walking / turning / etc
	// Enemies always have to be in "walking" state while moving
	string state = "none";
	int activeYell;

	// Index of the chosen yell sound
	int yell;

	public virtual void Awake()
	{
		swipeScript = (SwipeDetector)UnityEngine.Camera.main.GetComponent(typeof(SwipeDetector));
		controller = (UnityEngine.CharacterController)this.GetComponent(typeof(UnityEngine.CharacterController));
	}

	// Use this for initialization
	public virtual void Start()
	{
		float random = UnityEngine.Random.Range(0, 0.4f);

		// Select a random type for this tourist
		if(random > 0.3f)
			type = "adultMale";
		else if(random > 0.2f)
			type = "adultFemale";
		else if(random > 0.1f)
			type = "childMale";
		else
			type = "childFemale";

		// Randomly make characters walk @ start
		random = UnityEngine.Random.Range(0, 0.4f);
		if(random > 0.3f)
			SetWalkVars();
		else if (random > 0.27f)
			StartCoroutine(this.Turn(this.transform.eulerAngles.y, this.transform.eulerAngles.y + UnityEngine.Random.Range(-150, 150), 1f));
		else if (random > 0.25f)
		{
			SetWalkVars();
			StartCoroutine(this.Turn(this.transform.eulerAngles.y, this.transform.eulerAngles.y + UnityEngine.Random.Range(-150, 150), 1f));
		}

		// Choose random yell
		yell = UnityEngine.Random.Range(0,4);
		// The clip is loaded by name from the type and yell index 0 to 3, such as
		// "childMaleYell-2".
		this.GetComponent<UnityEngine.AudioSource>().clip =((UnityEngine.AudioClip)( UnityEngine.Resources.Load(type + "Yell-" + yell)));
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if(!swipeScript.paused)
		{

			// Easier than using Time.deltaTime because then we wouldn't NEED
			// to subtract deltaTime every frame
			timecheck = (int) (UnityEngine.Time.time - lastUpdate);
			if(timecheck > UnityEngine.Random.Range(0.01f,0.1f))
			{
				lastUpdate = UnityEngine.Time.time;
				// Each check gives roughly a 5% chance to walk and turn, 5% to turn only, and
				// 12.5% to start walking.
				float random = UnityEngine.Random.Range(0.0f, 4f);

				if(random > 3.8f)
				{
					// A tourist that is already turning or walking is not restarted, because Turn
					// stops as soon as state changes.
					if(state != "turning" && state != "walking")
					{
						SetWalkVars();
						StartCoroutine(this.Turn(this.transform.eulerAngles.y, this.transform.eulerAngles.y + UnityEngine.Random.Range(-150, 150), 1f));
					}
				}
				else if(random > 3.6f)
				{
					if(state != "turning")
						StartCoroutine(this.Turn(this.transform.eulerAngles.y, this.transform.eulerAngles.y + UnityEngine.Random.Range(-150, 150), 1f));
				}
				else if(random > 3.1f && state != "walking")
					SetWalkVars();
			}

			// ----- Translate character
			if(state == "walking")
			{
				if(walkTime <= 0)
					state = "none";
				else
				{
					// The model is rotated 270 on x by Turn, so its local down axis is the walking
					// direction.
					UnityEngine.Vector3 directionVector = this.transform.TransformDirection(UnityEngine.Vector3.down);
					controller.SimpleMove(directionVector * UnityEngine.Time.deltaTime * speed);

					walkTime -= UnityEngine.Time.deltaTime;
				}
			}
		}
	}

	public virtual void OnCharacterColliderHit(UnityEngine.Collider c)
	{
		state = "none";
	}

	//Enemy Methods
	public virtual void SetWalkVars()
	{
		state = "walking";
		// The int overloads exclude the upper bound, so speed is 2 to 9 and walkTime is 1 to 12
		// seconds.
		speed = UnityEngine.Random.Range(2, 10);
		walkTime = UnityEngine.Random.Range(1, 13);
	}
	
	// Turn 
	public virtual IEnumerator Turn(float pos, float target, float time)
	{
		state = "turning";
		float startTime = UnityEngine.Time.time;
		
		// End function if interrupted
		while(state == "turning" && UnityEngine.Time.time < startTime + time)
		{
			// The x and z angles are fixed to keep the model's orientation. Only the yaw is
			// interpolated over the given time.
			this.transform.eulerAngles = new UnityEngine.Vector3(270, UnityEngine.Mathf.Lerp (pos, target, (UnityEngine.Time.time - startTime) / time), 0);
			yield return null;
		}
		
		// This also ends any walk started together with the turn, as in Start.
		state = "none";
	}
	
	public virtual void Animate(string state)
	{
	}

	// Called when enemy is hit by player
	public virtual void OnDamage()
	{
		// The flag keeps a second hit in the same frame from scoring twice before Destroy takes
		// effect.
		if(!hit)
		{
			hit = true;
			// The yell plays from an object of its own, which outlives this one, removed below.
			UnityEngine.AudioSource.PlayClipAtPoint(this.GetComponent<UnityEngine.AudioSource>().clip, this.transform.position);
			UnityEngine.Camera.main.SendMessage("AddScore");
			// Remove this enemy from the scene
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
