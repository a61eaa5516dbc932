/*
 * Gives each thrown projectile its spin, impact sound and impact effects, telling the kinds apart
 * by their clone names. Start picks a random torque and a sound clip, and Update applies that
 * torque every frame. OnCollisionEnter plays the sound on a separate object, damages or smears
 * what was hit, explodes bombs, and asks the main camera to finish once no throws remain. It then
 * destroys the projectile.
 */
using UnityEngine;
using System.Collections;

public class PoopAction : MonoBehaviour {
	private LevelAction levelScript;
	public Transform poopSmearPrefab;
	public Transform poopSmearBigPrefab;
	public Transform poopExplosion;
	int splat = 1;
	AudioClip splatClip;
	float rotX, rotY, rotZ;
	
	public virtual void  Awake (){
		levelScript = (LevelAction)UnityEngine.Camera.main.GetComponent(typeof(LevelAction));
	}
	
	public virtual void  Start (){
		// Sniper clones keep zero X and Y torque, so they spin only about Z.
		if(this.name != "Sniper(Clone)") {
			rotX = Random.Range(-2.0f, 2.0f);
			rotY = Random.Range(-2.0f, 2.0f);
		}
		rotZ = Random.Range(0.0f, 1.0f);
		
		if(this.name != "Bomb(Clone)" && this.name != "Diarrhea(Clone)"){
			// Four equal bands over 0 to 0.4 pick the clip; for example, r = 0.25 gives splat 2
			// and loads Audio/splat2. Diarrhea gets no splat clip, so its sound object is
			// destroyed with zero delay.
			var r = Random.Range(0.0f, 0.4f);
			if(r <= 0.1f)
				splat = 4;
			else if (r <= 0.2f)
				splat = 3;
			else if (r <= 0.3f)
				splat = 2;
			else
				splat = 1;
		
			splatClip = (AudioClip)Resources.Load("Audio/splat" + splat, typeof(AudioClip));
		} else if(this.name == "Bomb(Clone)")
			splatClip = (AudioClip)Resources.Load("Audio/bomb1", typeof(AudioClip));
	
	
		if(this.name == "Diarrhea(Clone)") {
			gameObject.AddComponent(typeof(AudioSource));
			var thisSnd = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
			thisSnd.clip = (AudioClip)Resources.Load("Audio/slosh", typeof(AudioClip));
			thisSnd.Play();
		}
		
		var collider = GameObject.Find("collider");
		if(collider != null)
			Physics.IgnoreCollision(gameObject.GetComponent<Collider>(), collider.GetComponent<Collider>());
	}
	
	public virtual void  Update (){
		GetComponent<Rigidbody>().AddRelativeTorque(rotX, rotY, rotZ);
	}
	
	public virtual void OnCollisionEnter (Collision col){
		// The sound lives on its own object so it can keep playing after the projectile is
		// destroyed below.
		var sndObj = new GameObject();
		sndObj.transform.position = gameObject.transform.position;
		var sndSource = (AudioSource)sndObj.AddComponent(typeof(AudioSource));
		sndSource.clip = splatClip;
		sndSource.Play();
		// The sound object goes once its clip has played.
		UnityEngine.Object.Destroy(sndObj, splatClip ? splatClip.length : 0);
		
		ContactPoint contact = col.contacts[0];
        Quaternion contactRot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		if(col.gameObject.CompareTag("Tourist")){
			col.gameObject.SendMessage("OnDamage");
		}
		else if(col.gameObject.CompareTag("LevelParts")){
			Transform poopSmear = null;
			// The smear sits 0.1 out along the surface normal and 0.075 to the left, turned to
			// match the normal, and is parented to the hit part so it moves with it.
			if(this.name != "Bomb(Clone)")
				poopSmear = (Transform)Instantiate(poopSmearPrefab, contact.point + contact.normal * 0.1f - new Vector3(0.075f,0,0), contactRot);
			else poopSmear = (Transform)Instantiate(poopSmearBigPrefab, contact.point + contact.normal * 0.1f - new Vector3(0.075f,0,0), contactRot);
			
			poopSmear.parent = col.transform;
		}
		
		if(this.name == "Bomb(Clone)"){
			Instantiate(poopExplosion, transform.position, transform.rotation);
			// Blast damage matches colliders by the name Tourist, not by tag, so a tourist that
			// was struck directly can also receive a second OnDamage here.
			var colliders = Physics.OverlapSphere(transform.position, 0.8f);
			for ( var i= 0; i < colliders.Length; i++) {
				if(colliders[i].name == "Tourist")
					colliders[i].SendMessage("OnDamage");
			}
		}
		
		if(levelScript.poopsRemaining == 0 && !levelScript.finishGUI && !levelScript.failGUI)
			UnityEngine.Camera.main.SendMessage("Finish", 0.5f);
		// Diarrhea blobs stay for one second after their first hit, and further collisions in that
		// time run this method again.
		if(this.name != "Diarrhea(Clone)")
			UnityEngine.Object.Destroy(gameObject);
		else StartCoroutine(Remove(Time.time, 1.0f));
	}
	
	public virtual IEnumerator Remove (float startTime, float delay){
		var done = false; // Loop condition, NOT game logic!
        while(!done) // Handles frame delay
        {
			if(Time.time > startTime + delay)
				done = true;

          	yield return null; // Wait until next frame to check the loop condition
       	}
		
		UnityEngine.Object.Destroy(gameObject);
	}   
}
