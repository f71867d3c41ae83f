// Does the engine's part for the level-selection scene: creates its objects, wires the scripts'
// public fields, and turns the player's actions into clicks, key presses and frames.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class level_scene
{
    public game_manager_level manager;
    public game_sound sound;
    public wheelRoutation wheel;

    public level_scene()
    {
        manager = new GameObject("level_select").AddComponent<game_manager_level>();
        manager.stages = ui("stages", true);
        manager.btn_back_stage = ui("btn_back_stage", true);
        foreach (var overlay in typeof(game_manager_level).GetFields().Where(f => f.Name.StartsWith("load_")))
        {
            overlay.SetValue(manager, ui(overlay.Name, true));
        }
        manager.btn_back = ui("btn_back", false);
        manager.panal_day = ui("panal_day", false);
        manager.panal_evening = ui("panal_evening", false);
        manager.panal_night = ui("panal_night", false);
        manager.txt_loading = ui("txt_loading", false);
        // One slider is both the progress bar that play_game shows and the bar that Update fills.
        var bar = ui("loading_bar", false);
        manager.progbar = manager.loadingBar = bar.AddComponent<Slider>();
        manager.percent = bar.AddComponent<Text>();
        manager.loadingtext = ui("loadingtext", false).AddComponent<Text>();
        manager.sliderText = ui("sliderText", false).AddComponent<Text>();
        manager.loadingTime = 3;

        sound = new GameObject("sound").AddComponent<game_sound>();
        sound.btn_soundON = ui("btn_soundON", true);
        sound.btn_soundOFF = ui("btn_soundOFF", false);

        wheel = new GameObject("wheel").AddComponent<wheelRoutation>();
    }

    static GameObject ui(string name, bool shown)
    {
        var ui_object = new GameObject(name);
        ui_object.SetActive(shown);
        return ui_object;
    }

    // Plays one action; answers with a line when there is no such button, else null.
    public string act(string action)
    {
        int frames;
        if (int.TryParse(action, out frames))
        {
            Engine.run(frames);
            return null;
        }
        var panel = action == "day" ? manager.panal_day : action == "evening" ? manager.panal_evening : action == "night" ? manager.panal_night : null;
        var click = new MonoBehaviour[] { manager, sound, wheel }.Select(s => (script: s, method: button(s, action)))
            .FirstOrDefault(c => c.method != null);
        if (panel != null)
        {
            // A stage button opens its group and swaps the back buttons, the reverse of back_level.
            panel.SetActive(true);
            manager.btn_back.SetActive(true);
            manager.btn_back_stage.SetActive(false);
        }
        else if (action == "esc")
        {
            Engine.press(KeyCode.Escape);
        }
        else if (click.method != null)
        {
            click.method.Invoke(click.script, null);
        }
        else
        {
            return "no such button: " + action;
        }
        Engine.run(1);
        return null;
    }

    static MethodInfo button(MonoBehaviour script, string name)
    {
        return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    }

    public string screen()
    {
        var shown = string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name));
        var bar = manager.loadingBar.gameObject.activeSelf ? " | bar " + manager.percent.text : "";
        var scene = Application.loadedLevel < 0 ? "none" : Application.loadedLevel.ToString();
        return "shown: " + shown + bar + " | scene " + scene + " | audio " + (AudioListener.pause ? "paused" : "on")
            + " | wheel " + wheel.transform.localEulerAngles.x;
    }
}
