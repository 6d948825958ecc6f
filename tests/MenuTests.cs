/*
 * Drives the menus through the example's click and set commands. It checks which panels show,
 * which sounds and volumes the audio sources take, and how saved progress in PlayerPrefs locks the
 * level buttons. Each test starts from the start page of a new scene. The quit test instead resets
 * the engine and feeds Example.Main its commands through Console input.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartButtonOpensLevelSelectWithAClickSound()
    {
        Run("click Canvas/GameStart/StartButton");
        Assert.True(Shown("Canvas/CheckpointUI"));
        Assert.False(Shown("Canvas/GameStart"));
        Assert.Equal("Sounds/8BIT_RETRO_Jump_Glide_Up_Dual_Tone_2_mono", Find("SoundManager/ChildPlayer").GetComponent<AudioSource>().lastOneShot.name);
    }

    [Fact]
    public void InstructionsOpenAndReturnToTheStartPage()
    {
        Run("click Canvas/GameStart/GameInstructions");
        Assert.True(Shown("Canvas/InstructionUI"));
        Assert.False(Shown("Canvas/GameStart"));
        Run("click Canvas/InstructionUI/Return");
        Assert.True(Shown("Canvas/GameStart"));
        Assert.False(Shown("Canvas/InstructionUI"));
    }

    [Fact]
    public void ALockedLevelIgnoresItsClickAndLevelOnePlays()
    {
        Run("click Canvas/GameStart/StartButton");
        // With no progress set by the test, level 2's click leaves the select page up and makes no
        // level copy.
        Run("click Canvas/CheckpointUI/2");
        Assert.True(Shown("Canvas/CheckpointUI"));
        Assert.Null(Find("ScenseManager/2"));
        Assert.True(Find("Canvas/CheckpointUI/2/Image").activeSelf);
        Run("click Canvas/CheckpointUI/1");
        Assert.True(Shown("ScenseManager/1"));
    }

    [Fact]
    public void SavedProgressHidesLocksAndEntersALevel()
    {
        // Saved progress 7 hides level 7's lock image while level 8's still shows.
        PlayerPrefs.SetInt("Level", 7);
        Run("click Canvas/GameStart/StartButton");
        Assert.False(Find("Canvas/CheckpointUI/7/Image").activeSelf);
        Assert.True(Find("Canvas/CheckpointUI/8/Image").activeSelf);
        Run("click Canvas/CheckpointUI/7");
        Assert.True(Shown("ScenseManager/7"));
        // Entering level 7 moves MainScense to that level's place, gives the pivot a pitch of 30
        // and sets the main camera's field of view to 16.
        AssertNear(new Vector3(-222, 68.2f, 193.3f), Find("ScenseManager/MainScense").transform.position);
        Assert.Equal(30, Find("ScenseManager/TurnCenter").transform.eulerAngles.x, 3);
        Assert.Equal(16, Find("ScenseManager/TurnCenter/Main Camera").GetComponent<Camera>().fieldOfView);
        foreach (string shown in new[] { "Canvas/CloseGame", "Canvas/ReturnSelectUI", "Canvas/MusicUI", "Canvas/VoiceUI", "ScenseManager/MoveButton", "ScenseManager/Light" })
        {
            Assert.True(Shown(shown), shown);
        }
        Assert.False(Shown("Canvas/CheckpointUI"));
        Assert.False(Shown("Canvas/UICamera"));
    }

    [Fact]
    public void MusicMenuPlaysTheChosenSongAndReturns()
    {
        Enter();
        Run("click Canvas/MusicUI/MusicButton");
        Assert.True(Shown("Canvas/MusicMenuUI"));
        Assert.False(Shown("ScenseManager/MoveButton"));
        // The song3 button is expected to start its clip, looping, on the SoundManager source.
        Run("click Canvas/MusicMenuUI/Backmusic/Scroll View/Viewport/Content/song3");
        AudioSource music = Find("SoundManager").GetComponent<AudioSource>();
        Assert.Equal("Sounds/宗次郎,白鳥英美子 - もののけ姫", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
        Run("click Canvas/MusicMenuUI/Return");
        Assert.False(Shown("Canvas/MusicMenuUI"));
        Assert.True(Shown("Canvas/MusicUI"));
        Assert.True(Shown("ScenseManager/MoveButton"));
    }

    [Fact]
    public void VolumesFollowTheSlidersAndReturnRestores()
    {
        Enter();
        Run("click Canvas/VoiceUI/TurnVoice");
        Assert.True(Shown("Canvas/VoiceChangeUI"));
        Assert.False(Shown("ScenseManager/MoveButton"));
        // The background-music slider drives the SoundManager source, and the sound-effect slider
        // drives its ChildPlayer child.
        Run("set Canvas/VoiceChangeUI/Box/BGMUC/BackgroudMusic 0.2");
        Run("set Canvas/VoiceChangeUI/Box/Soundm/SoundEffect 0.7");
        Assert.Equal(0.2f, Find("SoundManager").GetComponent<AudioSource>().volume);
        Assert.Equal(0.7f, Find("SoundManager/ChildPlayer").GetComponent<AudioSource>().volume);
        Run("click Canvas/VoiceChangeUI/Return");
        Assert.False(Shown("Canvas/VoiceChangeUI"));
        Assert.True(Shown("Canvas/VoiceUI"));
        Assert.True(Shown("ScenseManager/MoveButton"));
    }

    [Fact]
    public void CloseGameQuitsAndTheExampleEnds()
    {
        Engine.Reset();
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // The trailing show line comes after the quit click. A missing skybox line in the output
        // is how the test sees that the example stopped before reading it.
        Console.SetIn(new StringReader("click Canvas/GameStart/StartButton\nclick Canvas/CheckpointUI/1\nclick Canvas/CloseGame/Closegame\nshow\n"));
        Console.SetOut(output);
        Example.Main();
        Console.SetOut(console);
        Assert.True(Application.quitRequested);
        Assert.DoesNotContain("skybox:", output.ToString());
    }

    [Fact]
    public void SkyboxDropdownChoosesTheMaterial()
    {
        // Index 2 of the dropdown is expected to put the very material at Skyboxes[2] into
        // RenderSettings.skybox.
        Run("set Skybox 2");
        Assert.Same(Find("Skybox").GetComponent<SkyboxChanger>().Skyboxes[2], RenderSettings.skybox);
    }

    [Fact]
    public void SceneSwitchButtonAsksForItsSceneOnlyWhenNamed()
    {
        Button named = new GameObject("Named").AddComponent<Button>();
        named.gameObject.AddComponent<switch_scenes>().sceneName = "Level2";
        Button unnamed = new GameObject("Unnamed").AddComponent<Button>();
        unnamed.gameObject.AddComponent<switch_scenes>();
        // This frame lets both switch_scenes components start before their buttons are pressed.
        Engine.Frame();
        unnamed.onClick.Invoke();
        // A button without a sceneName asks for no scene, so levelRequested stays null.
        Assert.Null(Application.levelRequested);
        named.onClick.Invoke();
        Assert.Equal("Level2", Application.levelRequested);
    }
}
