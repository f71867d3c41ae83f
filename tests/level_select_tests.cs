// One test a job of the scripts, played through the example's scene and the stand-in's frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class level_select_tests : IDisposable
{
    level_scene scene;
    StringWriter log = new StringWriter();

    public level_select_tests()
    {
        Engine.reset();
        PlayerPrefs.file = Path.GetTempFileName();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.file);
    }

    /// <summary>
    /// With no arguments the save file is left empty, so no key exists; one frame then runs every
    /// script's Start once before any action.
    /// </summary>
    void start(params string[] saved)
    {
        File.WriteAllLines(PlayerPrefs.file, saved);
        scene = new level_scene();
        Engine.run(1);
    }

    bool shown(string name)
    {
        // Single throws unless exactly one object has the name, so a misspelled name fails the
        // test rather than reading false.
        return Engine.objects.Single(o => o.name == name).activeSelf;
    }

    int logged(string line)
    {
        return log.ToString().Split(Environment.NewLine).Count(l => l == line);
    }

    [Fact]
    public void first_start_saves_every_key_as_0_and_shows_every_overlay()
    {
        start();
        var saved = File.ReadAllLines(PlayerPrefs.file);
        Assert.Equal(28, saved.Length);
        Assert.All(saved, line => Assert.EndsWith("=0", line));
        Assert.Contains("level_play=0", saved);
        Assert.All(Engine.objects.Where(o => o.name.StartsWith("load_")), o => Assert.True(o.activeSelf));
    }

    [Fact]
    public void only_a_saved_1_hides_an_overlay_and_it_stays_saved()
    {
        // Only load_5 and load_11 hold 1; load_7 holds 2 and load_6 is absent, and both of these
        // must stay shown.
        start("load_5=1", "load_11=1", "load_7=2");
        Assert.False(shown("load_5"));
        Assert.False(shown("load_11"));
        Assert.True(shown("load_7"));
        Assert.True(shown("load_6"));
        Assert.Equal(1, PlayerPrefs.GetInt("load_5"));
    }

    [Fact]
    public void choosing_a_level_saves_it_and_shows_the_loading_ui()
    {
        start();
        scene.act("evening");
        scene.act("btn_level_14");
        Assert.False(shown("btn_back"));
        Assert.Equal(4, PlayerPrefs.GetInt("level_play"));
        Assert.True(shown("txt_loading") && shown("loading_bar") && shown("loadingtext") && shown("sliderText"));
        Assert.Equal("Loading...", scene.manager.loadingtext.text);
    }

    [Fact]
    public void the_bar_fills_in_loading_time_then_loads_the_scene_and_shows_each_ad_once()
    {
        start();
        scene.act("btn_level_14");
        scene.act("170");
        Assert.True(scene.manager.loadingBar.value < 1);
        Assert.Equal(-1, Application.loadedLevel);
        scene.act("20");
        Assert.Equal("100%", scene.manager.percent.text);
        Assert.Equal(4, Application.loadedLevel);
        // The further frames show that the load and each ad line are written once, not once per
        // frame.
        scene.act("120");
        Assert.Equal(1, logged("LoadLevel 4"));
        Assert.Equal(1, logged("AdsManager: interstitial shown"));
        Assert.Equal(1, logged("Ad ShowAdmobRectBanner"));
        Assert.Equal(1, logged("Ad"));
    }

    [Fact]
    public void escape_closes_an_open_group_then_leaves_for_scene_1()
    {
        start();
        scene.act("night");
        // Turned on by hand so that the one frame after shows stages hidden again while the night
        // group is open.
        scene.manager.stages.SetActive(true);
        scene.act("1");
        Assert.False(shown("stages"));
        // Engine.press holds Escape only for the frame that act then runs, so each esc is seen
        // once: the first closes the group, the second leaves.
        scene.act("esc");
        Assert.False(shown("panal_night") || shown("btn_back"));
        Assert.True(shown("stages") && shown("btn_back_stage"));
        Assert.Equal(-1, Application.loadedLevel);
        scene.act("esc");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void escape_does_nothing_while_loading()
    {
        start();
        scene.act("day");
        scene.act("btn_level_1");
        scene.act("esc");
        Assert.True(shown("panal_day"));
        Assert.Equal(-1, Application.loadedLevel);
    }

    [Fact]
    public void sound_off_pauses_all_audio_and_on_undoes_it()
    {
        start();
        // act invokes the first of the scene's scripts that declares a public method of this name.
        scene.act("game_soundOF");
        Assert.True(AudioListener.pause);
        Assert.False(shown("btn_soundON"));
        Assert.True(shown("btn_soundOFF"));
        scene.act("game_soundOn");
        Assert.False(AudioListener.pause);
        Assert.True(shown("btn_soundON"));
        Assert.False(shown("btn_soundOFF"));
    }

    [Fact]
    public void the_wheel_turns_7_degrees_about_x_each_frame()
    {
        start();
        // Start's frame plus these 10 make 11 frames, and 11 × 7 gives 77.
        scene.act("10");
        Assert.Equal(77, scene.wheel.transform.localEulerAngles.x);
    }
}
