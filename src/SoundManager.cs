/*
 * Plays named clips through one AudioSource each: Start creates a GameObject per Sound entry and
 * hands its AudioSource to that entry, and PlaySound plays the first entry whose name matches,
 * only while the "Sound" pref is 0.
 */
using UnityEngine;
[System.Serializable]
public class Sound 
{
    public string name;
    public AudioClip clip;
    private AudioSource sourse;

    public void setsourse(AudioSource _sourse)
    {
        sourse = _sourse;
        sourse.clip = clip;
    }

    /// <summary>
    /// Needs setsourse called first; sourse stays null until then.
    /// </summary>
    public void Play()
    {
        sourse.Play();
    }
}
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;
    [SerializeField]
    Sound[] sounds;
    private void Awake()
    {
        // A second SoundManager only logs an error and leaves the first as the instance.
        if (instance != null)
        {
            Debug.LogError("Sound Not Found");
        }
        else
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            GameObject _go = new GameObject("Sound_" + i + "_" + sounds[i].name);
            sounds[i].setsourse(_go.AddComponent<AudioSource>());
        }
    }

    public void PlaySound(string soundname)
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i].name == soundname)
                {
                    sounds[i].Play();
                    return;
                }
            }
        }
    }
}
