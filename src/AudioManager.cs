/*
 * Plays one-shot effects and background music through two AudioSources and keeps the mute setting
 * in PlayerPrefs under mute, where 1 means muted and a missing key means sound on. A new track
 * goes into nextMusic; if music is playing, the AudioFadeOver animation runs on the Animator,
 * otherwise FadeInStart swaps the clip in at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

  public static AudioManager Instance;

  public Animator Animator;
  public AudioSource sound;
  public AudioSource music;
  public List<AudioClip> menuBackground;
  public List<AudioClip> gameBackground;

  public List<AudioClip> jumps;

  public AudioClip sheepJump;
  public AudioClip sheepSave;
  public AudioClip sheepDie;

  public AudioClip eventLose;
  public AudioClip eventError;
  public AudioClip eventLogin;
  public AudioClip eventContinue;

  AudioClip nextMusic;

  bool soundOn = false;

  public bool SoundOn {
    get { return soundOn; }
    private set {
      soundOn = value;
      PlayerPrefs.SetInt("mute", value == false ? 1 : 0);
    }
  }

  void Awake() {
    Instance = this;
  }

  void Start() {
    Animator.enabled = false;
  }

  public void Initialize() {
    // Reads the stored flag; SetMute then writes it back through SoundOn and applies it to both
    // sources.
    soundOn = PlayerPrefs.GetInt("mute") == 0;
    SetMute(!soundOn);
  }

  public void PlaySound(AudioClip aClip) {
    if (aClip == null) {
      return;
    }
    sound.PlayOneShot(aClip);
  }

  public void PlaySound(List<AudioClip> aClipList) {
    if (aClipList == null) {
      return;
    }
    // Integer Random.Range leaves out the maximum, so a list of 3 gives 0 to 2; the clamp below
    // only guards that bound.
    int rand = Random.Range(0, aClipList.Count);
    if (rand >= aClipList.Count){
      rand = aClipList.Count - 1;
    }
    sound.PlayOneShot(aClipList[rand]);
  }

  public void PlayMusic(AudioClip aClip) {
    if (aClip == null) {
      return;
    }
    nextMusic = aClip;
    if (music.isPlaying) {
      Animator.enabled = true;
      Animator.Play("AudioFadeOver");
    } else {
      FadeInStart();
    }
  }

  public void FadeInStart() {
    music.clip = nextMusic;
    music.Play();
  }

  void NextMusic() {
    AudioClip aClip = gameBackground[Random.Range(0, gameBackground.Count)];
    if (aClip == null) {
      Invoke("NextMusic", 1f);
    } else {
      PlayMusic(aClip);
    }
  }

  public void Toggle(GameObject anObj) {
    // Passing the current SoundOn as the mute flag flips it: sound on becomes muted and muted
    // becomes on, and the icon then shows the new state.
    SetMute(SoundOn);
    if (anObj != null) {
      IconSwitcher icon = anObj.GetComponent<IconSwitcher>();
      if (icon != null) {
        icon.SetIcon(SoundOn);
      }
    }
  }

  public void SetMute(bool mute) {
    SoundOn = !mute;
    music.mute = !SoundOn;
    sound.mute = !SoundOn;
  }

}
