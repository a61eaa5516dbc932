/*
 * Draws one full-screen texture that survives scene loads; static show() turns it on, and each
 * frame it turns itself off again unless Unity reports a level is loading.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Texture2D texture;

	private static LoadingScreen instance;
	
	private bool active;

	void Awake() {
		// A later copy destroys itself and also clears the flag on the surviving instance.
		if (instance) {
			Destroy(gameObject);
			hide();
		} else {
			instance = this;
			transform.position = new Vector3(0.5f, 0.5f, 0);
			DontDestroyOnLoad(this);
		}
	}

	void Update() {
		if (!Application.isLoadingLevel) hide();
	}

	void OnGUI() {
		GUI.depth = 1;
		if (instance.active) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		}
	}

	public static void show() {
		if (!InstanceExists()) return;
		instance.active = true;
	}

	public static void hide() {
		if (!InstanceExists()) return;
		instance.active = false;
	}

	private static bool InstanceExists() {
		if (!instance) {
			return false;
		}
		return true;
	}

}
