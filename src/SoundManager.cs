/*
 * Plays looping background music and one-shot effects through two AudioSources, and keeps their
 * volumes in step with the sliders of VoiceChangeUI. Clips load from Resources in Start. Every
 * frame, Volume reads both slider values and touches the sources only when a value has changed.
 * Background music plays on this object's source and effects on the "ChildPlayer" child's source,
 * so each has its own volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach it from their Start; if several instances wake, the
    /// last one wins.
    /// </summary>
    private static SoundManager _instance;
    public static SoundManager Instance => _instance;
    private AudioClip jump;
    private AudioClip walk;
    private AudioClip[] backgroundmusics;
    private AudioSource playerthis;
    private AudioSource childplayer;
    private float nowbackvolume;
    private float lastbackvolume;
    private float nowsoundvalue;
    private float lastsoundvalue;

    void Awake() {
        _instance = this;
    }
    void Start() {
        playerthis = this.GetComponent<AudioSource>();
        childplayer=this.transform.Find("ChildPlayer").GetComponent<AudioSource>();
        jump = Resources.Load("Sounds/8BIT_RETRO_Beep_Glide_Up_Fast_mono") as AudioClip;
        walk = Resources.Load("Sounds/8BIT_RETRO_Jump_Glide_Up_Dual_Tone_2_mono") as AudioClip;
        backgroundmusics = new AudioClip[5];
        backgroundmusics[0] = Resources.Load("Sounds/増田俊郎 - “笼のなか”") as AudioClip;
        backgroundmusics[1] = Resources.Load("Sounds/宗次郎 - いつも何度でも") as AudioClip;
        backgroundmusics[2] = Resources.Load("Sounds/宗次郎,白鳥英美子 - もののけ姫") as AudioClip;
        backgroundmusics[3] = Resources.Load("Sounds/川井憲次 - 孤独な巡礼") as AudioClip;
        backgroundmusics[4] = Resources.Load("Sounds/折戸伸治 - 潮鳴り") as AudioClip;
        nowbackvolume = 0.5f;
        nowsoundvalue = 0.5f;
    }

    void Update() {
        Volume();
    }
    public void PlayJump() {
        childplayer.PlayOneShot(jump);
    }
    public void PlayWalk() {
        childplayer.PlayOneShot(walk);
    }

    /// <summary>
    /// num must be 0 to 4, the filled slots of backgroundmusics; the clip loops until another call
    /// replaces it.
    /// </summary>
    public void playBackmusic(int num) {
        playerthis.clip = backgroundmusics[num];
        playerthis.loop = true;
        playerthis.Play();
    }
    private void Volume() {
        if (VoiceChangeUI.Instance == null) {
            return;
        }
        nowbackvolume = VoiceChangeUI.Instance.ReturnBackVolume();
        nowsoundvalue = VoiceChangeUI.Instance.ReturnSoundVolume();
        // Skips the writes when neither slider has moved since the last applied frame.
        if (nowbackvolume == lastbackvolume && nowsoundvalue == lastsoundvalue) {
            return;
        }
        // Values outside 0..1 are ignored; VoiceChangeUI returns 2 before its sliders are found,
        // so the volumes stay as they are.
        if (nowbackvolume >= 0 && nowbackvolume <= 1) {
            playerthis.volume = nowbackvolume;
        }
        if (nowsoundvalue >= 0 && nowsoundvalue <= 1) {
            childplayer.volume = nowsoundvalue;
        }
        lastbackvolume = VoiceChangeUI.Instance.ReturnBackVolume();
        lastsoundvalue = VoiceChangeUI.Instance.ReturnSoundVolume();
    }
}
