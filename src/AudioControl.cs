/*
 * Persists across scenes, publishes itself as a static instance and starts the "bg" sound on
 * Start.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
    

    private void Start()
    {
        // Each new instance overwrites this reference, while earlier ones stay alive across
        // scenes.
        Instance = this;
        DontDestroyOnLoad(gameObject);

        OpenSound("bg");
    }
    public void OpenSound( string name )
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound(name, 1, null, 0, null);
    }
    public static AudioControl Instance;
}
