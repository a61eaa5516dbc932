// Stand-in for the AdMob ad plugin (an ad service, not rebuilt): no network and no ads. While the
// banner shows it draws a label "ad banner"; Refresh and ShowInterstitial write a line saying so.
using UnityEngine;
using UnityStandIn;

public class AdMobPlugin : MonoBehaviour
{
	bool shown;

	/// <summary>Keeps its object across scene loads: the levels find "AdMob", made by the menu.</summary>
	void Awake() => DontDestroyOnLoad(gameObject);

	public void Show() => shown = true;
	public void Hide() => shown = false;
	public void Remove() => shown = false;
	public void Refresh() => Host.Write("ad: refresh");
	public void ShowInterstitial() => Host.Write("ad: interstitial");

	void OnGUI()
	{
		if (shown) GUI.Label(new Rect(0, Screen.height - 150, Screen.width, 150), "ad banner");
	}
}
