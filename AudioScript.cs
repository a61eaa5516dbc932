// Marks its GameObject to survive scene loads with DontDestroyOnLoad; the other methods are empty.
[global::System.Serializable]
#line 1 "Assets/AdMob Integration/AudioScript.js"
public class AudioScript : global::UnityEngine.MonoBehaviour
{
public virtual void Start()
{
DontDestroyOnLoad(this);
}

public virtual void Update()
{
}

public virtual void Main()
{
}

public AudioScript()
{
}
}
