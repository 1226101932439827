/*
 * Runs the game from a console. Main builds a Shell on the scene named or numbered by the first
 * argument, then passes each input line to Shell.Do and prints the reply until input ends or
 * Engine.QuitRequested is set. Do splits off a command word, runs Engine.RunStarts, and dispatches
 * to a method that finds the named object with GameObject.Find and checks it as a pointer would.
 * That method calls the component's handler through Act, so an exception is logged rather than
 * ending the loop, and then runs one Engine.Frame. Look prints visible panels and objects as
 * indented text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start program: plays the engine's part. It loads a scene, runs the frames and passes the
/// player's typed commands to the scripts, one a line, until the input ends or the game quits.
/// The player's log goes to standard error.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument, "0" picks build index 0, which Scenes.Register makes StartScene.
        var shell = new Shell(args.Length > 0 ? args[0] : "0");
        Console.WriteLine("commands: wait SECONDS | click NAME | hover NAME | leave NAME | slide NAME VALUE | look");
        string line;
        // Quit is tested before ReadLine, so a quit caused by the last command ends the loop
        // without waiting for another line.
        while (!shell.Quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(shell.Do(line));
        }
        if (shell.Quit)
        {
            Console.WriteLine("the game has quit");
        }
    }
}

public class Shell
{
    /// <summary>Loads the scene named or numbered by scene, as the build's first scene would load.</summary>
    public Shell(string scene)
    {
        // QuitRequested is static, so a flag left set earlier in the process would make Quit true
        // at once.
        Engine.QuitRequested = false;
        Scenes.Register();
        // "2" loads build index 2 (GameScene) and "GameScene" loads by name. SceneManager logs an
        // unknown index or name as an error and queues nothing.
        if (int.TryParse(scene, out int index))
        {
            SceneManager.LoadScene(index);
        }
        else
        {
            SceneManager.LoadScene(scene);
        }
        // LoadScene only adds to SceneManager's pending list, so nothing exists when it returns;
        // this frame runs before the first command.
        Engine.Frame();
    }

    public bool Quit => Engine.QuitRequested;

    public string Do(string line)
    {
        // A count of 2 keeps everything after the first space as one argument: "slide VolumeSlider
        // 0.8" gives "slide" and "VolumeSlider 0.8".
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A blank line returns nothing and runs neither RunStarts nor a frame.
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        Engine.RunStarts();
        switch (words[0])
        {
            case "wait":
                // With the invariant culture, the decimal point is always '.', whatever the system
                // locale.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return "wait takes a number of seconds\n";
                }
                Wait(seconds);
                return string.Empty;
            case "click":
                return Click(argument);
            case "hover":
                return Point(argument, true);
            case "leave":
                return Point(argument, false);
            case "slide":
                return Slide(argument);
            case "look":
                return Look();
        }
        return $"unknown command '{words[0]}': try wait, click, hover, leave, slide or look\n";
    }

    /// <summary>Runs frames at the fixed step for that many seconds of game time, or until the game quits.</summary>
    public void Wait(float seconds)
    {
        // Rounding gives whole fixed frames: for a FrameTime of 0.02, wait 1 runs 50 frames. Less
        // than half a frame, or a negative time, runs none.
        int frames = (int)Math.Round(seconds / Engine.FrameTime);
        for (int i = 0; i < frames && !Quit; i++)
        {
            Engine.Frame();
        }
    }

    private string Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target?.GetComponent<Button>();
        GameObject blocker = target == null ? null : Blocker(target.transform);
        string said;
        // The checks go in this order: missing, not a button, turned off, then blocked by a
        // CanvasGroup above it.
        if (target == null)
        {
            said = $"{name} isn't on the screen";
        }
        else if (button == null)
        {
            said = $"{name} isn't a button";
        }
        else if (!button.interactable)
        {
            said = $"{name} is off";
        }
        else if (blocker != null)
        {
            said = $"{name} can't be clicked: {blocker.name} lets no click through";
        }
        else
        {
            said = "clicked " + name;
            // Only this branch calls listeners. Every branch still runs one frame, so a refused
            // click also advances time.
            Act(button.onClick.Invoke);
        }
        Engine.Frame();
        return said + "\n";
    }

    private static GameObject Blocker(Transform transform)
    {
        // Walks from the object itself up to the root. Any CanvasGroup with blocksRaycasts false
        // blocks, whatever its alpha.
        for (Transform t = transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && !group.blocksRaycasts)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    /// <summary>The pointer entering or leaving an object: an enabled MouseOn shows or hides its bubble.</summary>
    private string Point(string name, bool enter)
    {
        MouseOn tip = GameObject.Find(name)?.GetComponent<MouseOn>();
        string said;
        if (tip == null)
        {
            said = $"{name} has no tip on the screen";
        }
        else if (!tip.enabled)
        {
            said = $"the tip of {name} is off";
        }
        else
        {
            said = (enter ? "pointer on " : "pointer off ") + name;
            Act(enter ? tip.BubbleAppear : tip.BubbleDisappear);
        }
        Engine.Frame();
        return said + "\n";
    }

    private string Slide(string argument)
    {
        // The last space separates name from value, so a name may hold spaces: "My Slider 0.3"
        // gives "My Slider" and "0.3".
        int space = argument.LastIndexOf(' ');
        Slider slider = space < 0 ? null : GameObject.Find(argument.Substring(0, space))?.GetComponent<Slider>();
        if (slider == null || !float.TryParse(argument.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        {
            return "slide takes the name of a slider on the screen and a value from 0 to 1\n";
        }
        // Slider.value clamps to 0..1 and fires onValueChanged only when the clamped value
        // changes, so "slide VolumeSlider 2" reports 1.00.
        Act(() => slider.value = value);
        Engine.Frame();
        return $"{slider.name} set to {slider.value:0.00}\n";
    }

    private static void Act(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // The failure is logged and the command's reply is still returned.
            UnityEngine.Debug.LogException(e);
        }
    }

    /// <summary>What the screen shows: the visible panels, then each visible object with something to show.</summary>
    public string Look()
    {
        var screen = new StringBuilder();
        // Each BasePanel's CanvasGroup is listed while its alpha is above 0, marked "no clicks"
        // when it blocks no raycasts.
        List<string> panels = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().OfType<BasePanel>()
            .Select(panel => ((Component)panel).GetComponent<CanvasGroup>())
            .Where(group => group.alpha > 0)
            .Select(group => $"{group.name} ({group.alpha:0.00}{(group.blocksRaycasts ? "" : ", no clicks")})").ToList();
        screen.AppendLine("panels shown: " + (panels.Count == 0 ? "none" : string.Join(", ", panels)));
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(Visible))
        {
            var parts = new List<string>();
            TMP_Text text = go.GetComponent<TMP_Text>();
            if (text != null)
            {
                parts.Add($"\"{text.text}\"");
            }
            if (go.GetComponent<Image>() is Image image && image.sprite != null)
            {
                parts.Add("sprite " + image.sprite.name);
            }
            Graphic graphic = go.GetComponent<Graphic>();
            // Opaque white is the Graphic default, so only changed colours are printed.
            if (graphic != null && (graphic.color.r != 1 || graphic.color.g != 1 || graphic.color.b != 1 || graphic.color.a != 1))
            {
                parts.Add("colour " + graphic.color);
            }
            if (go.GetComponent<Slider>() is Slider slider)
            {
                parts.Add($"slider {slider.value:0.00}");
            }
            if (go.GetComponent<Button>() is Button button)
            {
                parts.Add(button.interactable ? "button on" : "button off");
            }
            // An object with nothing to show but a Graphic prints as "blank". Objects with
            // neither, such as empty holders, are skipped.
            if (parts.Count > 0 || go.GetComponent<Graphic>() != null)
            {
                // Two spaces per ancestor: a button under MainPanel under Canvas has depth 2.
                int depth = 0;
                for (Transform t = go.transform.parent; t != null; t = t.parent)
                {
                    depth++;
                }
                Vector3 position = go.transform.position;
                // Adding 0.0 turns a rounded -0 into 0, so x = -0.3 prints as 0.
                screen.AppendLine($"{new string(' ', 2 * depth)}{go.name} at ({Math.Round(position.x) + 0.0}, {Math.Round(position.y) + 0.0}): {(parts.Count == 0 ? "blank" : string.Join(", ", parts))}");
            }
        }
        return screen.ToString();
    }

    private static bool Visible(GameObject go)
    {
        // Unlike Blocker, this tests alpha, not blocksRaycasts: a faded group hides its contents,
        // while a group that only blocks clicks does not.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && group.alpha <= 0)
            {
                return false;
            }
        }
        return true;
    }
}
