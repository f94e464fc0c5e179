using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioSource musicPlayer;

    public AudioSource SoundPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // Instance is assigned in Start, so a caller that uses AudioManager.Instance before this
        // Start has run gets null.
        Instance = this;
    }

    //播放音效
    public void PlaySound(string name)
    {

        // The clip comes from a Resources folder by name; a name with no matching clip yields
        // null.
        AudioClip sound = Resources.Load<AudioClip>(name);
        SoundPlayer.PlayOneShot(sound);

    }

    //播放音乐
    public void PlayMusic(string name)
    {
        AudioClip sound = Resources.Load<AudioClip>(name);
        musicPlayer.clip = sound;
        musicPlayer.Play();
    }

    //继续音乐
    public void rePlayMusic(string name)
    {

        // Only resumes the paused clip; the name argument is not used.
        musicPlayer.UnPause();
    }

    //暂停音乐
    public void PauseMusic()
    {

        musicPlayer.Pause();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
