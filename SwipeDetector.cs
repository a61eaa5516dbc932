/*
 * Turns an upward swipe of the first touch into a throw. Update records where and when the touch
 * began, and when it ends accepts it only if it was quick, long enough and upward. It then places
 * the throw point by the staticPos mode and derives strength, height and spread. SpawnPoop
 * launches the prefab picked by activePoop, decrements that kind's count for the level slot and
 * copies the new count into levelScript.poopVars.
 */
using UnityEngine;
using System.Collections;

public class SwipeDetector : MonoBehaviour {
	LevelAction levelScript;
	public float sceneHeight = 0, sceneStrength = 0, sceneSpreadMult = 1, sceneRotYMult = 7;
	public bool paused = false;
	
	public Rigidbody poop, sniper, bomb, spreader, diarrhea;
	public GameObject diarrheaStream;
	
	public Transform throwPoint;
	
	public int staticPos;
	
	/// <summary>
	/// Kind codes: 0 turd, 1 sniper, 2 bomb, 3 spreader, 4 diarrhea, matching the poopVars slots
	/// that SpawnPoop writes.
	/// </summary>
	public int activePoop;
	/// <summary>
	/// Remaining counts per kind, indexed by level % 5, so levels 0 and 5 share a slot.
	/// </summary>
	public int[] turds, snipers, bombs, spreaders, diarrheas;
	private int level;
	
	public Texture pointerTexture;
	
	float startTime;
	Vector2 startPos;
	bool couldBeSwipe;
	float minSwipeDist, maxSwipeTime = 2;
	Touch touch;
	
	float strength, height, spread, rotY;
	
	public virtual void  Awake (){
		levelScript = (LevelAction)GetComponent(typeof(LevelAction));
	}
	
	public virtual void  Start (){
		level = PlayerPrefs.GetInt("level");
		staticPos = PlayerPrefs.GetInt("staticPos");
		// Screen.height is an int, so this is integer division: a 1920-pixel-high screen gives 68.
		minSwipeDist = Screen.height / 28;
		
		// Start replaces any inspector values with zeros, so a kind spawns only once its slot
		// holds a count above zero.
		turds = new int[5];
		snipers = new int[5];
		bombs = new int[5];
		spreaders = new int[5];
		diarrheas = new int[5];
	}
	
	public virtual void  Update (){
		if(paused == false) {
			if (Input.touchCount > 0) {
				touch = Input.touches[0];
				
			    switch (touch.phase) {
			    	case TouchPhase.Began:
				        couldBeSwipe = true;
				        startPos = touch.position;
				        startTime = Time.time;
				        break;
				    // A finger that rests or moves keeps the swipe going until it lifts.
				    case TouchPhase.Stationary:
				        couldBeSwipe = true;
				        break;
				    case TouchPhase.Moved:
				        couldBeSwipe = true;
				        break;
				    case TouchPhase.Ended:
				        // Check that the time it took for the swipe was short enough
				        var swipeTime = Time.time - startTime;
				        var swipeDist = (touch.position - startPos).magnitude;
				        if (couldBeSwipe) {
			            	if (swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
								var lastSwipeY = touch.position.y - startPos.y;
				            	var lastSwipeX = touch.position.x - startPos.x;
								if(lastSwipeY > 0) {
									// Mode 0 moves the throw point with the finger. On a 1080-wide
									// screen, a start at x = 810 gives insertX 0.25, point X 0.2
									// and rotY 1.75, which SpawnPoop turns into a yaw of 22.75
									// degrees.
									if(staticPos == 0) {
										var insertX = startPos.x / Screen.width - 0.5f;
										var modX = insertX - insertX * 0.2f;
										var pointPos = throwPoint.transform.position;
										pointPos.x = modX;
										throwPoint.transform.position = pointPos;
										rotY = insertX * sceneRotYMult;
									} else {	
										var centerPos = throwPoint.position;
										centerPos.x = 0;
										throwPoint.position = centerPos;
										var centerRot = throwPoint.eulerAngles;
										// SpawnPoop later overwrites the Y Euler angle anyway.
										centerRot.y = 0;
										throwPoint.eulerAngles = centerRot;
										rotY = 0;
									}
				            		// Strength is swipe length in screen heights per second,
				            		// scaled by 0.2 and capped at 3.5. For example, half the
				            		// height in 0.25 s gives 0.5 * 0.2 / 0.25 = 0.4. A throw at
				            		// 0.2 or below is dropped.
				            		strength = swipeDist / Screen.height * 0.2f / swipeTime;
									if(strength > 3.5f)
										strength = 3.5f;
									// height lies above 0 because only upward swipes get here;
									// spread is negative for a leftward swipe.
									height  = lastSwipeY / Screen.height;
									spread = lastSwipeX / Screen.width;
									
									if(strength > 0.2f) {
										var throwRot = throwPoint.eulerAngles;
										throwRot.y = rotY;
										throwPoint.eulerAngles = throwRot;
										// If the active kind has no stock left, nothing is thrown;
										// no other kind is tried.
										if(activePoop == 0 && turds[level % 5] > 0)
											StartCoroutine(SpawnPoop("turd"));
										else if(activePoop == 1 && snipers[level % 5] > 0)
											StartCoroutine(SpawnPoop("sniper"));
										else if(activePoop == 2 && bombs[level % 5] > 0)
											StartCoroutine(SpawnPoop("bomb"));
										else if(activePoop == 3 && spreaders[level % 5] > 0)
											StartCoroutine(SpawnPoop("spreader"));
										else if(activePoop == 4 && (diarrheas[level % 5] > 0))
											StartCoroutine(SpawnPoop("diarrhea"));
									}
									
								}
				            }
				        };
				        break;
				    case TouchPhase.Canceled:
				        break;
				}
			}
		}
	
	}
	
	/// <summary>
	/// Reads the strength, height, spread and rotY left by the last accepted swipe. Forces are
	/// local: X sideways, Y up, Z forward. A turd with strength 0.4, height 0.5, spread 0 and
	/// default scene values gets (0, 5 + 10 + 100, 40 + 200) = (0, 115, 240). An unknown type
	/// spawns nothing.
	/// </summary>
	public virtual IEnumerator  SpawnPoop ( string  type  ){
		Rigidbody projectile = null;
		var rot = rotY * 13;
		var angles = throwPoint.eulerAngles;
		angles.y = rot;
		throwPoint.eulerAngles = angles;
		if(type == "turd") {
			projectile = (Rigidbody)Instantiate(poop, throwPoint.position, throwPoint.rotation);
			projectile.AddRelativeForce(new Vector3(spread * 450 * sceneSpreadMult + spread * strength * 120, height * 10 + height * strength * 50 + 100 + sceneHeight, strength * 100 + 200 + sceneStrength));
			turds[level % 5] = turds[level % 5] - 1;
			levelScript.poopVars[0] = turds[level % 5];
		} else if(type == "sniper") {
			projectile = (Rigidbody)Instantiate(sniper, throwPoint.position, throwPoint.rotation);
			// The sniper gets a fixed forward push of 600 with only 10 per unit of strength, and a
			// sideways factor of 1000.
			projectile.AddRelativeForce(new Vector3(spread * 1000 * sceneSpreadMult + spread * strength * 50, height * 10 + height * strength * 40 + 50 + sceneHeight, strength * 10 + 600 + sceneStrength));
			snipers[level % 5] = snipers[level % 5] - 1;
			levelScript.poopVars[1] = snipers[level % 5];
		} else if(type == "bomb") {
			projectile = (Rigidbody)Instantiate(bomb, throwPoint.position, throwPoint.rotation);
			projectile.AddRelativeForce(new Vector3(spread * 450 * sceneSpreadMult + spread * strength * 120, height * 10 + height * strength * 50 + 100 + sceneHeight, strength * 100 + 200 + sceneStrength));
			bombs[level % 5] = bombs[level % 5] - 1;
			levelScript.poopVars[2] = bombs[level % 5];
		} else if(type == "spreader") {
			// The int overload of Random.Range excludes its maximum, so jitter runs from -5 to 4
			// on X and from -10 to 9 on Y and Z, drawn fresh for each piece.
			var r1 = Random.Range(-5, 5);
			var r2 = Random.Range(-10, 10);
			var r3 = Random.Range(-10, 10);
			projectile = (Rigidbody)Instantiate(spreader, throwPoint.position, throwPoint.rotation);
			projectile.AddRelativeForce(new Vector3(spread * 450 * sceneSpreadMult + spread * strength * 120 + r1, height * 10 + height * strength * 50 + 100 + r2 + sceneHeight, strength * 100 + 200 + r3 + sceneStrength));
			r1 = Random.Range(-5, 5);
			r2 = Random.Range(-10, 10);
			r3 = Random.Range(-10, 10);
			// The two extra pieces start slightly offset and get 80 extra sideways force to the
			// right and left, with 10 less upward force than the centre piece.
			var projectile2 = (Rigidbody)Instantiate(spreader, throwPoint.position + new Vector3(0.05f, -0.05f, -0.1f), throwPoint.rotation);
			projectile2.AddRelativeForce(new Vector3(spread * 450 * sceneSpreadMult + spread * strength * 120 + 80 + r1, height * 10 + height * strength * 50 + 90 + r2 + sceneHeight, strength * 100 + 200 + r3 + sceneStrength));
			r1 = Random.Range(-5, 5);
			r2 = Random.Range(-10, 10);
			r3 = Random.Range(-10, 10);
			var projectile3 = (Rigidbody)Instantiate(spreader, throwPoint.position + new Vector3(-0.05f, -0.05f, -0.1f), throwPoint.rotation);
			projectile3.AddRelativeForce(new Vector3(spread * 450 * sceneSpreadMult + spread * strength * 120 - 80 + r1, height * 10 + height * strength * 50 + 90 + r2 + sceneHeight, strength * 100 + 200 + r3 + sceneStrength));
			
			spreaders[level % 5] = spreaders[level % 5] - 1;
			levelScript.poopVars[3] = spreaders[level % 5];
		}  else if(type == "diarrhea") {
			// The three streams pitch up more steeply as strength grows; for example, strength 1
			// gives -4, -6 and -8 degrees about X.
			Instantiate(diarrheaStream, throwPoint.position, throwPoint.rotation * Quaternion.Euler(new Vector3(-4 * strength - sceneHeight * 0.1f, spread * 69 + spread * strength * 1.5f, 0.0f)));
			Instantiate(diarrheaStream, throwPoint.position, throwPoint.rotation * Quaternion.Euler(new Vector3(-6 * strength - sceneHeight * 0.1f, spread * 69 + spread * strength * 1.5f, 0.0f)));
			Instantiate(diarrheaStream, throwPoint.position, throwPoint.rotation * Quaternion.Euler(new Vector3(-8 * strength - sceneHeight * 0.1f, spread * 69 + spread * strength * 1.5f, 0.0f)));
			
			// The count drops before the wait, so it is already spent even though the blobs launch
			// later.
			diarrheas[level % 5] = diarrheas[level % 5] - 1;
			levelScript.poopVars[4] = diarrheas[level % 5];
			
			// After 0.2 s the fields and the throw point are read again, so a swipe accepted
			// during the wait changes where the blobs go.
			yield return new WaitForSeconds (0.2f);
				
			// Seven blobs are stacked 0.1 apart upward, each pushed harder sideways, up and
			// forward than the one below.
			projectile = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0, 0f), throwPoint.rotation);
			projectile.AddRelativeForce(new Vector3(spread * 150 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 25 + sceneHeight, strength * 100 + 50 + sceneStrength));
			
			var p2 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.1f, 0f), throwPoint.rotation);
			p2.AddRelativeForce(new Vector3(spread * 200 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 50 + sceneHeight, strength * 100 + 100 + sceneStrength));
			
			var p3 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.2f, 0f), throwPoint.rotation);
			p3.AddRelativeForce(new Vector3(spread * 250 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 75 + sceneHeight, strength * 100 + 150 + sceneStrength));
			
			var p4 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.3f, 0f), throwPoint.rotation);
			p4.AddRelativeForce(new Vector3(spread * 275 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 100 + sceneHeight, strength * 100 + 175 + sceneStrength));
			
			var p5 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.4f, 0f), throwPoint.rotation);
			p5.AddRelativeForce(new Vector3(spread * 300 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 125 + sceneHeight, strength * 100 + 200 + sceneStrength));
			
			var p6 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.5f, 0f), throwPoint.rotation);
			p6.AddRelativeForce(new Vector3(spread * 325 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 150 + sceneHeight, strength * 100 + 225 + sceneStrength));
			
			var p7 = (Rigidbody)Instantiate(diarrhea, throwPoint.position + new Vector3(0f, 0.6f, 0f), throwPoint.rotation);
			p7.AddRelativeForce(new Vector3(spread * 350 * sceneSpreadMult + spread * strength * 150, height * 10 + height * strength * 50 + 175 + sceneHeight, strength * 100 + 250 + sceneStrength));
		}
	}
	
	public virtual void OnGUI (){
		// The pointer marks the fixed centre throw point, so it is drawn only in mode 1.
		if(paused == false && staticPos == 1)
			GUI.Label (new Rect (Screen.width / 2 - 64, Screen.height - 60, 128, 64), pointerTexture);
	}
}
