// Runs one level of the game and its menus. Start reads progress and options from PlayerPrefs,
// takes the ammo counts for slot level % 5 into poopVars, and copies them and the selected type
// into the SwipeDetector on the same object. Start also hides the other tourist groups and starts
// looping music if none exists. Each frame Update totals the ammo, starts Finish once the score
// reaches the target, moves the selection off an empty type, plays a random clip on a timer and
// toggles the ad banner. OnGUI draws the HUD and the overlays chosen by the flags pauseGUI,
// infoGUI, finishGUI, failGUI and optionsGUI, keeping swipeScript.paused in step. Scene changes go
// through loadLevel, which loads scene level / 5 + 2, so each scene holds five levels.
[global::System.Serializable]
#line 1 "Assets/AdMob Integration/LevelAction.js"
public class LevelAction : global::UnityEngine.MonoBehaviour
{
/// <summary>
/// SwipeDetector on this same GameObject; activePoop, paused and staticPos are written into it from
/// Start, Update, Finish and OnGUI.
/// </summary>
private global::SwipeDetector swipeScript;
private global::AdMobPlugin adBanner;
private global::LoadingScreen loadingScript;
/// <summary>
/// Level number from PlayerPrefs. level % 5 picks the slot in targets and the ammo arrays, and
/// level / 5 + 2 picks the scene; e.g. level 12 uses slot 2, group Tourists3 and scene 4.
/// </summary>
private int level;
/// <summary>
/// Progress marker. Finish raises it only when the cleared level equals it, and the fail screen
/// offers Next Level only while it is above level.
/// </summary>
private int unlock;
/// <summary>
/// Number of info panels acknowledged so far, persisted under "info". GetInfo and Finish compare it
/// with a fixed threshold per level.
/// </summary>
private int info;
/// <summary>
/// Score needed per slot, read at index level % 5, so it must hold at least five entries.
/// </summary>
public int[] targets;
public int score;
/// <summary>
/// Index 0 to 4 into poopVars of the selected type; each change here is copied to
/// swipeScript.activePoop.
/// </summary>
public int activePoop;
/// <summary>
/// Per-slot ammo counts for each type. Start replaces an empty array with five zeros and copies
/// only the current slot.
/// </summary>
public int[] turds;
public int[] snipers;
public int[] bombs;
public int[] spreaders;
public int[] diarrheas;
/// <summary>
/// Ammo for this level in the fixed order turd, sniper, bomb, spreader, diarrhea. The order must
/// match the icon order in OnGUI and the activePoop indexes.
/// </summary>
public int[] poopVars;
/// <summary>
/// Sum of the five poopVars entries, recomputed every Update.
/// </summary>
public int poopsRemaining;
public global::UnityEngine.GUISkin menuSkin;
public global::UnityEngine.GUISkin labelSkin;
public global::UnityEngine.GUISkin pauseSkin;
public global::UnityEngine.GUISkin buttonSkin;
public global::UnityEngine.GUISkin infoSkin;
/// <summary>
/// Overlay flags. OnGUI draws each one that is set. Update shows the banner while pause, finish,
/// fail or options is set, but not for the info panel alone.
/// </summary>
private bool pauseGUI;
public bool finishGUI;
public bool failGUI;
private bool infoGUI;
private bool optionsGUI;
public global::UnityEngine.Texture pauseTexture;
public global::UnityEngine.Texture pauseBackground;
public global::UnityEngine.Texture loadingBackground;
public global::UnityEngine.Texture infoBackground;
public global::UnityEngine.Texture audioOn;
public global::UnityEngine.Texture audioOff;
public global::UnityEngine.Texture turdIcon;
public global::UnityEngine.Texture sniperIcon;
public global::UnityEngine.Texture bombIcon;
public global::UnityEngine.Texture spreaderIcon;
public global::UnityEngine.Texture diarrheaIcon;
public global::UnityEngine.Texture highlight;
/// <summary>
/// Index into list of the chosen throw start. It is persisted and copied to swipeScript, and it
/// indexes list directly, so it must be 0 or 1.
/// </summary>
private int staticPos;
/// <summary>
/// showList and listEntry are passed by ref to Popup.List, which keeps the dropdown's open state
/// and highlighted entry in them between GUI calls.
/// </summary>
private bool showList;
private int listEntry;
private global::UnityEngine.GUIContent[] list;
private global::UnityEngine.GUIStyle listStyle;
private bool picked;
/// <summary>
/// Held as an object and compared through RuntimeServices.EqualityOperator. Value 1 means the
/// listener is muted and 0 means sound on.
/// </summary>
private object audioActive;
private global::UnityEngine.AudioSource audioSource;
private global::UnityEngine.AudioClip[] fartClips;
/// <summary>
/// Frame counter for the random clip timer in Update.
/// </summary>
private int timeTick;

/// <summary>
/// Looks up the other components in Awake. GameObject.Find returns null when no object has the
/// name, so the scene needs objects named AdMob and LoadingBackground for these GetComponent calls
/// to succeed.
/// </summary>
public virtual void Awake()
{
this.swipeScript = this.gameObject.GetComponent<global::SwipeDetector>();
this.adBanner = global::UnityEngine.GameObject.Find("AdMob").GetComponent<global::AdMobPlugin>();
this.loadingScript = global::UnityEngine.GameObject.Find("LoadingBackground").GetComponent<global::LoadingScreen>();
}

public virtual void Start()
{
// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at level 0 with unlock 0,
// staticPos 0, sound on and info 0.
this.level = global::UnityEngine.PlayerPrefs.GetInt("level");
this.unlock = global::UnityEngine.PlayerPrefs.GetInt("unlock");
this.staticPos = global::UnityEngine.PlayerPrefs.GetInt("staticPos");
this.audioActive = global::UnityEngine.PlayerPrefs.GetInt("audioActive");
this.info = global::UnityEngine.PlayerPrefs.GetInt("info");
// An empty array becomes five zeros so the level % 5 reads below stay in range.
if (this.turds.Length == 0)
{
this.turds = new int[5];
}
if (this.snipers.Length == 0)
{
this.snipers = new int[5];
}
if (this.bombs.Length == 0)
{
this.bombs = new int[5];
}
if (this.spreaders.Length == 0)
{
this.spreaders = new int[5];
}
if (this.diarrheas.Length == 0)
{
this.diarrheas = new int[5];
}
// Only the current slot is copied into swipeScript's arrays, so those arrays also need five
// entries; e.g. level 7 copies index 2.
this.swipeScript.turds[(this.level % 5)] = this.turds[(this.level % 5)];
this.swipeScript.snipers[(this.level % 5)] = this.snipers[(this.level % 5)];
this.swipeScript.bombs[(this.level % 5)] = this.bombs[(this.level % 5)];
this.swipeScript.spreaders[(this.level % 5)] = this.spreaders[(this.level % 5)];
this.swipeScript.diarrheas[(this.level % 5)] = this.diarrheas[(this.level % 5)];
// poopVars is a new array, so later changes to it do not reach the turds to diarrheas fields.
this.poopVars = new int[] {this.turds[(this.level % 5)], this.snipers[(this.level % 5)], this.bombs[(this.level % 5)], this.spreaders[(this.level % 5)], this.diarrheas[(this.level % 5)]};
{
// Selects the first type with ammo. If every count is zero, activePoop keeps its current value.
int c = 0;
for (
; (c < this.poopVars.Length); 
c += 1)
{
if ((this.poopVars[c] > 0))
{
this.activePoop = c;
break;
}
}
}
this.swipeScript.activePoop = this.activePoop;
{
// Looks up Tourists1 to Tourists5 and deactivates every group except number level % 5 + 1; a group
// that Find does not return is skipped.
int group = 1;
for (
; (group <= 5); 
group += 1)
{
global::UnityEngine.GameObject tourists = global::UnityEngine.GameObject.Find(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Tourists", group));
if (((tourists != null) && (((this.level % 5) + 1) != group)))
{
tourists.SetActive(false);
}
}
}
// Loads Audio/fart-0 to Audio/fart-9 from Resources. A missing asset leaves a null entry.
this.fartClips = new global::UnityEngine.AudioClip[10];
{
int i = 0;
for (
; (i < this.fartClips.Length); 
i += 1)
{
this.fartClips[i] = ((global::UnityEngine.AudioClip)(global::UnityEngine.Resources.Load(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Audio/fart-", i), typeof(global::UnityEngine.AudioClip))));
}
}
// Only muting is applied here. AudioListener.volume is global and outlives scene loads, so the
// value 0 leaves it as it was.
if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.audioActive, 1))
{
global::UnityEngine.AudioListener.volume = 0;
}
// The music object is built only when none named levelMusic exists. While one exists, its clip is
// not changed here.
if ((global::UnityEngine.GameObject.Find("levelMusic") == null))
{
global::UnityEngine.GameObject music = new global::UnityEngine.GameObject();
music.name = "levelMusic";
music.transform.position = global::UnityEngine.Camera.main.transform.position;
music.AddComponent(typeof(global::UnityEngine.AudioSource));
// Levels 0 to 24 get swing, 25 to 48 monkeys, and 49 to 72 swing. From 73 up no clip is assigned
// before Play.
if ((this.level < 25))
{
((global::UnityEngine.AudioSource)(music.GetComponent(typeof(global::UnityEngine.AudioSource)))).clip = ((global::UnityEngine.AudioClip)(global::UnityEngine.Resources.Load("Audio/swing")));
}
else
{
if ((this.level < 49))
{
((global::UnityEngine.AudioSource)(music.GetComponent(typeof(global::UnityEngine.AudioSource)))).clip = ((global::UnityEngine.AudioClip)(global::UnityEngine.Resources.Load("Audio/monkeys")));
}
else
{
if ((this.level < 73))
{
((global::UnityEngine.AudioSource)(music.GetComponent(typeof(global::UnityEngine.AudioSource)))).clip = ((global::UnityEngine.AudioClip)(global::UnityEngine.Resources.Load("Audio/swing")));
}
}
}
((global::UnityEngine.AudioSource)(music.GetComponent(typeof(global::UnityEngine.AudioSource)))).Play();
((global::UnityEngine.AudioSource)(music.GetComponent(typeof(global::UnityEngine.AudioSource)))).loop = true;
// The added AudioScript calls DontDestroyOnLoad, so the music object and its playback carry over
// into later scenes.
music.AddComponent<global::AudioScript>();
}
// Entry order matches the staticPos values: 0 is "From Finger" and 1 is "From Center".
this.list = new global::UnityEngine.GUIContent[2];
this.list[0] = new global::UnityEngine.GUIContent("From Finger");
this.list[1] = new global::UnityEngine.GUIContent("From Center");
this.listStyle = new global::UnityEngine.GUIStyle();
this.listStyle.normal.textColor = global::UnityEngine.Color.white;
// Builds a 2x2 texture as the hover background for the popup entries. SetPixels needs exactly
// width times height colors, here 4, and Apply uploads them.
global::UnityEngine.Texture2D tex = new global::UnityEngine.Texture2D(2, 2);
global::UnityEngine.Color[] colors = new global::UnityEngine.Color[4];
{
int i = 0;
for (
; (i < colors.Length); 
i += 1)
{
colors[i] = global::UnityEngine.Color.white;
}
}
tex.SetPixels(colors);
tex.Apply();
this.listStyle.hover.background = tex;
this.listStyle.onHover.background = tex;
// The chained assignment sets all four paddings to 4.
this.listStyle.padding.left = (this.listStyle.padding.right = (this.listStyle.padding.top = (this.listStyle.padding.bottom = 4)));
this.listStyle.fontSize = 70;
// GetInfo may open the info panel, which OnGUI uses to pause swiping on its first draw.
this.GetInfo();
this.adBanner.Refresh();
}

public virtual void Update()
{
// Escape closes pause first, unless options is open over it. On the finish or fail screen it loads
// scene 0 directly, bypassing loadLevel. Otherwise it closes options, or it opens pause.
if (global::UnityEngine.Input.GetKeyDown(global::UnityEngine.KeyCode.Escape))
{
if ((this.pauseGUI && !(this.optionsGUI)))
{
this.pauseGUI = false;
this.swipeScript.paused = false;
}
else
{
if ((this.finishGUI || this.failGUI))
{
global::UnityEngine.Application.LoadLevel(0);
}
else
{
if (this.optionsGUI)
{
this.optionsGUI = false;
}
else
{
this.pauseGUI = true;
this.swipeScript.paused = true;
}
}
}
}
// Assumes poopVars has exactly five entries, as Start builds it.
this.poopsRemaining = ((((this.poopVars[0] + this.poopVars[1]) + this.poopVars[2]) + this.poopVars[3]) + this.poopVars[4]);
// This check repeats each frame until finishGUI is set, which happens only after Finish's wait, so
// Finish may be started on several frames. Every run sets the same flags, and unlock rises only
// once because its equality check fails afterwards.
if ((!(this.finishGUI) && (this.score >= this.targets[(this.level % 5)])))
{
this.StartCoroutine(this.Finish(0.5f));
}
// With no break, the loop ends on the highest-index other type that has ammo; e.g. poopVars
// {0,2,0,1,0} with activePoop 0 selects 3.
if (((this.poopsRemaining != 0) && (this.poopVars[this.activePoop] == 0)))
{
{
int c = 0;
for (
; (c < this.poopVars.Length); 
c += 1)
{
if (((c != this.activePoop) && (this.poopVars[c] > 0)))
{
this.activePoop = c;
this.swipeScript.activePoop = this.activePoop;
}
}
}
}
// The timer runs while pause, finish and fail are clear. After 350 frames it rolls x in [0,30).
// Above 29 (about one roll in 30) it plays a clip and restarts from 0; otherwise the counter goes
// to 250, so the next roll comes 100 frames later.
if (((!(this.pauseGUI) && !(this.finishGUI)) && !(this.failGUI)))
{
this.timeTick += 1;
if ((this.timeTick > 350))
{
// Each 0.1 band above 29 picks one clip; e.g. 29.95 picks clip 0 and 29.45 picks clip 5. Values up
// to 29 leave the clip unchanged and play nothing.
float x = global::UnityEngine.Random.Range(0f, 30f);
if (!(x <= 29.9f))
{
// Uses an AudioSource on this GameObject, which must be present.
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[0];
}
else if (!(x <= 29.8f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[1];
}
else if (!(x <= 29.7f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[2];
}
else if (!(x <= 29.6f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[3];
}
else if (!(x <= 29.5f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[4];
}
else if (!(x <= 29.4f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[5];
}
else if (!(x <= 29.3f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[6];
}
else if (!(x <= 29.2f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[7];
}
else if (!(x <= 29.1f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[8];
}
else if (!(x <= 29f))
{
this.GetComponent<global::UnityEngine.AudioSource>().clip = this.fartClips[9];
}
if (!(x <= 29f))
{
this.GetComponent<global::UnityEngine.AudioSource>().Play();
this.timeTick = 0;
}
else
{
this.timeTick = 250;
}
}
}
// Called every frame, so the banner follows the overlay flags without separate bookkeeping.
if ((((this.pauseGUI || this.finishGUI) || this.failGUI) || this.optionsGUI))
{
this.adBanner.Show();
}
else
{
this.adBanner.Hide();
}
}

public virtual void AddScore()
{
this.score += 1;
}

/// <summary>
/// Pauses swiping at once, then waits the given seconds, with one second more on levels 20 to 24.
/// It then checks the score again before choosing the success or fail screen.
/// </summary>
public virtual global::System.Collections.IEnumerator Finish(float seconds)
{
this.swipeScript.paused = true;
if (((this.level > 19) && (this.level < 25)))
{
yield return new global::UnityEngine.WaitForSeconds((seconds + 1));
}
else
{
yield return new global::UnityEngine.WaitForSeconds(seconds);
}
if ((this.score >= this.targets[(this.level % 5)]))
{
// Advances unlock only when clearing the furthest level; e.g. with unlock 7, clearing level 7
// stores 8, while replaying level 3 changes nothing.
if ((this.unlock == this.level))
{
this.unlock += 1;
global::UnityEngine.PlayerPrefs.SetInt("unlock", this.unlock);
}
// On level 24, while fewer than 8 panels are acknowledged, the info panel comes first. Its
// Continue button then sets finishGUI.
if (((this.level == 24) && (this.info < 8)))
{
this.infoGUI = true;
}
else
{
this.finishGUI = true;
this.failGUI = false;
}
}
else
{
this.failGUI = true;
}
}

/// <summary>
/// Opens the info panel on levels 1, 2, 5, 7, 10, 15 and 20 when info is below that level's
/// position in this list (1 to 7). E.g. level 5 shows with info 2 but not with info 3. Level 24's
/// threshold of 8 is checked in Finish instead.
/// </summary>
public virtual void GetInfo()
{
if (((this.level == 1) && (this.info < 1)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 2) && (this.info < 2)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 5) && (this.info < 3)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 7) && (this.info < 4)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 10) && (this.info < 5)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 15) && (this.info < 6)))
{
this.infoGUI = true;
}
else
{
if (((this.level == 20) && (this.info < 7)))
{
this.infoGUI = true;
}
}
}
}
}
}
}
}

/// <summary>
/// Shows the loading screen, shows an interstitial only when going to scene 0, removes the banner
/// and then loads the scene. Level scenes are passed as level / 5 + 2.
/// </summary>
public virtual void loadLevel(int scene)
{
global::LoadingScreen.show();
if ((scene == 0))
{
this.adBanner.ShowInterstitial();
}
this.adBanner.Remove();
global::UnityEngine.Application.LoadLevel(scene);
}

/// <summary>
/// GUI.skin is global GUI state, so each section sets the skin it needs before drawing.
/// </summary>
public virtual void OnGUI()
{
global::UnityEngine.GUI.skin = this.pauseSkin;
global::UnityEngine.GUI.depth = 2;
if ((((!(this.pauseGUI) && !(this.failGUI)) && !(this.finishGUI)) && !(this.optionsGUI)))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(10, 10, 450, 80), global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Tourists: ", this.score), "/"), this.targets[(this.level % 5)]));
{
// c is the vertical offset of the next icon. Each type with ammo adds 110, so empty types leave no
// gap; e.g. with no turds, the sniper icon sits at y 100.
int c = 0;
if ((this.poopVars[0] > 0))
{
if ((this.activePoop == 0))
{
// The selected type gets the highlight. Every other type gets an empty button under its icon, and
// a click on it selects that type.
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, 100, 100, 100), this.highlight);
}
else
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(10, 100, 100, 100), string.Empty))
{
this.activePoop = 0;
this.swipeScript.activePoop = this.activePoop;
}
}
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, 100, 100, 100), this.turdIcon);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(115, 120, 200, 100), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("X", this.poopVars[0]));
c += 110;
}
if ((this.poopVars[1] > 0))
{
if ((this.activePoop == 1))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.highlight);
}
else
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(10, (100 + c), 100, 100), string.Empty))
{
this.activePoop = 1;
this.swipeScript.activePoop = this.activePoop;
}
}
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.sniperIcon);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(115, (120 + c), 200, 80), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("X", this.poopVars[1].ToString()));
c += 110;
}
if ((this.poopVars[2] > 0))
{
if ((this.activePoop == 2))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.highlight);
}
else
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(10, (100 + c), 100, 100), string.Empty))
{
this.activePoop = 2;
this.swipeScript.activePoop = this.activePoop;
}
}
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.bombIcon);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(115, (120 + c), 200, 80), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("X", this.poopVars[2].ToString()));
c += 110;
}
if ((this.poopVars[3] > 0))
{
if ((this.activePoop == 3))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.highlight);
}
else
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(10, (100 + c), 100, 100), string.Empty))
{
this.activePoop = 3;
this.swipeScript.activePoop = this.activePoop;
}
}
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.spreaderIcon);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(115, (120 + c), 200, 80), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("X", this.poopVars[3].ToString()));
c += 110;
}
if ((this.poopVars[4] > 0))
{
if ((this.activePoop == 4))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.highlight);
}
else
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(10, (100 + c), 100, 100), string.Empty))
{
this.activePoop = 4;
this.swipeScript.activePoop = this.activePoop;
}
}
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(10, (100 + c), 100, 100), this.diarrheaIcon);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(115, (120 + c), 200, 80), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("X", this.poopVars[4].ToString()));
c += 110;
}
}
}
// The pause button is drawn on every screen. Opening only sets pauseGUI; the pause section then
// sets swipeScript.paused. Closing also clears options and resumes swiping.
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width - 155)), 5, 150, 150), this.pauseTexture))
{
if ((!(this.pauseGUI)))
{
this.pauseGUI = true;
}
else
{
this.pauseGUI = false;
this.optionsGUI = false;
this.swipeScript.paused = false;
}
}
// The info panel re-pauses swiping on every draw while it is open.
if (this.infoGUI)
{
global::UnityEngine.GUI.skin = this.menuSkin;
this.swipeScript.paused = true;
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect((global::UnityEngine.Screen.width / 5), (global::UnityEngine.Screen.height / 5), ((global::UnityEngine.Screen.width / 5) * 3), ((global::UnityEngine.Screen.height / 5) * 3)), this.infoBackground);
if ((((this.level == 1) || (this.level == 2)) || (this.level == 7)))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 110), ((global::UnityEngine.Screen.height / 5) + 10), 300, 150), "INFO");
}
else
{
if ((this.level == 5))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 510), ((global::UnityEngine.Screen.height / 5) + 10), 1020, 150), "SNIPER TURD UNLOCKED");
}
else
{
if ((this.level == 10))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 480), ((global::UnityEngine.Screen.height / 5) + 10), 960, 150), "BOMB TURD UNLOCKED");
}
else
{
if ((this.level == 15))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 510), ((global::UnityEngine.Screen.height / 5) + 10), 1040, 150), "SPREAD TURD UNLOCKED");
}
else
{
if ((this.level == 20))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 460), ((global::UnityEngine.Screen.height / 5) + 10), 960, 150), "DIARRHEA UNLOCKED");
}
else
{
if ((this.level == 24))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 185), ((global::UnityEngine.Screen.height / 5) + 10), 400, 150), "RANK UP!");
}
}
}
}
}
}
// The body text switches to infoSkin, and the title above uses menuSkin.
global::UnityEngine.GUI.skin = this.infoSkin;
if ((this.level == 1))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Swipe upwards to fling turds\n at the tourists!\nTake down 3 to pass the level!");
}
else
{
if ((this.level == 2))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Watch your poop's ammo!\nFlick faster to take down tourists\nfarther away before you run out!");
}
else
{
if ((this.level == 5))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Use sniper turds to take down far away\ntargets with precision!");
}
else
{
if ((this.level == 7))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Switch between turd types!\nTap on the sniper turd to select it!");
}
else
{
if ((this.level == 10))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Use bomb turds to take down a cluster\nof tourists at once!");
}
else
{
if ((this.level == 15))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "Some turds are losing their shape!\nUse spreading turds to eliminate\na wider range of tourists!");
}
else
{
if ((this.level == 20))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "It\'s pretty runny today...\nTry hitting those tourists with\nbuttloads of diarrhea!");
}
else
{
if ((this.level == 24))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), (((global::UnityEngine.Screen.height / 5) * 2) + 20), 1200, 300), "You have been promoted to\nNOVICE CRAP FLINGER!\nCongratulations!");
}
}
}
}
}
}
}
}
// Continue records one more acknowledged panel. After level 24 it opens the finish screen, which
// leaves swiping paused; otherwise it resumes swiping.
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 230), ((((global::UnityEngine.Screen.height / 5) * 4) - 130)), 450, 100), "Tap to Continue"))
{
this.infoGUI = false;
this.info += 1;
global::UnityEngine.PlayerPrefs.SetInt("info", this.info);
if ((this.level == 24))
{
this.finishGUI = true;
}
else
{
this.swipeScript.paused = false;
}
}
}
// Pause, finish and fail are drawn only while options is closed. Their flags stay set, so they
// return when Back clears optionsGUI.
if ((!(this.optionsGUI)))
{
if (((this.pauseGUI && !(this.finishGUI)) && !(this.failGUI)))
{
global::UnityEngine.GUI.skin = this.menuSkin;
this.swipeScript.paused = true;
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.pauseBackground);
// From level 10 up, the title starts 20 pixels further left.
if ((this.level > 9))
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 200), ((global::UnityEngine.Screen.height * 0.5f) - 450), 800, 150), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Level ", this.level));
}
else
{
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 180), ((global::UnityEngine.Screen.height * 0.5f) - 450), 800, 150), global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Level ", this.level));
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 180), ((global::UnityEngine.Screen.height * 0.5f) - 260), 360, 140), "Unpause"))
{
this.pauseGUI = false;
this.swipeScript.paused = false;
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 175), ((global::UnityEngine.Screen.height * 0.5f) - 100), 350, 140), "Retry"))
{
// Retry reloads the current level's scene; the stored level is unchanged, so Start reads the same
// level again.
this.loadLevel(((this.level / 5) + 2));
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 60), 450, 140), "Options"))
{
this.optionsGUI = true;
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 220), 450, 140), "Menu"))
{
this.loadLevel(0);
}
}
if (this.finishGUI)
{
global::UnityEngine.GUI.skin = this.menuSkin;
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.pauseBackground);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 410), ((global::UnityEngine.Screen.height * 0.5f) - 450), 1000, 150), "Flinging Complete!");
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 230), ((global::UnityEngine.Screen.height * 0.5f) - 260), 500, 140), "Next Level"))
{
// The loading background is drawn only during the click's GUI call, just before loadLevel.
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.loadingBackground);
// Levels 24, 48 and 72 end a block: the menu is loaded with currentScreen set to 2 and level left
// as is. Otherwise the next level is saved and its scene loaded; e.g. level 9 becomes 10 and loads
// scene 4.
if ((((this.level == 24) || (this.level == 48)) || (this.level == 72)))
{
global::UnityEngine.PlayerPrefs.SetInt("currentScreen", 2);
this.loadLevel(0);
}
else
{
this.level += 1;
global::UnityEngine.PlayerPrefs.SetInt("level", this.level);
this.loadLevel(((this.level / 5) + 2));
}
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 175), ((global::UnityEngine.Screen.height * 0.5f) - 100), 350, 140), "Replay"))
{
this.loadLevel(((this.level / 5) + 2));
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 60), 450, 140), "Options"))
{
this.optionsGUI = true;
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 220), 450, 140), "Menu"))
{
this.loadLevel(0);
}
}
if (this.failGUI)
{
global::UnityEngine.GUI.skin = this.menuSkin;
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.pauseBackground);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 550), ((global::UnityEngine.Screen.height * 0.5f) - 450), 1600, 150), global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Mission Failed: ", this.score), "/"), this.targets[(this.level % 5)]), " hit"));
// Next Level on the fail screen appears only once unlock is past this level.
if (this.unlock > this.level)
{
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 230), ((global::UnityEngine.Screen.height * 0.5f) - 260), 500, 140), "Next Level"))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.loadingBackground);
// At a block end, only the menu is loaded. Unlike the finish screen, currentScreen is not written
// here.
if (((this.level == 24) || (this.level == 48)) || (this.level == 72))
{
this.loadLevel(0);
}
else
{
this.level += 1;
global::UnityEngine.PlayerPrefs.SetInt("level", this.level);
this.loadLevel(((this.level / 5) + 2));
}
}
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 175), ((global::UnityEngine.Screen.height * 0.5f) - 100), 350, 140), "Retry"))
{
this.loadLevel(((this.level / 5) + 2));
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 60), 450, 140), "Options"))
{
this.optionsGUI = true;
}
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 220), 450, 140), "Menu"))
{
this.loadLevel(0);
}
}
}
if (this.optionsGUI)
{
global::UnityEngine.GUI.skin = this.menuSkin;
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(0, 0, global::UnityEngine.Screen.width, global::UnityEngine.Screen.height), this.pauseBackground);
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 150), ((global::UnityEngine.Screen.height * 0.5f) - 450), 1000, 150), "Options");
global::UnityEngine.GUI.skin = this.labelSkin;
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 600), ((global::UnityEngine.Screen.height * 0.5f) - 200), 1000, 140), "Throw Starts");
global::UnityEngine.GUI.skin = this.buttonSkin;
// A true result from Popup.List sets picked. The closed dropdown shows the current choice through
// list[staticPos].
if (global::Popup.List(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) + 100), ((global::UnityEngine.Screen.height * 0.5f) - 180), 500, 100), ref this.showList, ref this.listEntry, new global::UnityEngine.GUIContent(this.list[this.staticPos]), this.list, this.listStyle))
{
this.picked = true;
}
// Applies the pick: saves listEntry as staticPos and pushes it to swipeScript, then clears picked
// so this runs once per pick.
if (this.picked)
{
this.staticPos = this.listEntry;
global::UnityEngine.PlayerPrefs.SetInt("staticPos", this.staticPos);
this.swipeScript.staticPos = this.staticPos;
this.picked = false;
}
global::UnityEngine.GUI.skin = this.labelSkin;
global::UnityEngine.GUI.Label(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 280), ((global::UnityEngine.Screen.height * 0.5f) - 40), 500, 140), "Audio");
// The icon shows the current state, and an empty button over the same rect flips it. Each click
// saves the new value and sets the global listener volume. The (int) unboxing works because
// audioActive only ever holds an int.
if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.audioActive, 0))
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) + 100), ((global::UnityEngine.Screen.height * 0.5f) - 40), 140, 140), this.audioOn);
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) + 100), ((global::UnityEngine.Screen.height * 0.5f) - 40), 140, 140), string.Empty))
{
this.audioActive = 1;
global::UnityEngine.PlayerPrefs.SetInt("audioActive", ((int)(this.audioActive)));
global::UnityEngine.AudioListener.volume = 0;
}
}
else
{
global::UnityEngine.GUI.DrawTexture(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) + 100), ((global::UnityEngine.Screen.height * 0.5f) - 40), 140, 140), this.audioOff);
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) + 100), ((global::UnityEngine.Screen.height * 0.5f) - 40), 140, 140), string.Empty))
{
this.audioActive = 0;
global::UnityEngine.PlayerPrefs.SetInt("audioActive", ((int)(this.audioActive)));
global::UnityEngine.AudioListener.volume = 1;
}
}
// Back clears only optionsGUI, so the screen beneath it is drawn again.
if (global::UnityEngine.GUI.Button(new global::UnityEngine.Rect(((global::UnityEngine.Screen.width * 0.5f) - 225), ((global::UnityEngine.Screen.height * 0.5f) + 220), 450, 140), "Back"))
{
this.optionsGUI = false;
}
}
}

public virtual void Main()
{
}

public LevelAction()
{
}
}
