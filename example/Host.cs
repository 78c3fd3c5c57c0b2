// Does the host's part that Unity's player would: typed keys, button clicks and the volume slider go
// to the scene, frames run, and the screen is printed as text.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// A click is accepted only for these names. It then calls the first active script that has a
    /// public method of that name, so a listed button can still be missing from the current scene.
    /// </summary>
    static readonly string[] Buttons = { "LoadGame", "StartGame", "ShowOptions", "BackToMenu", "QuitGame", "LoadScene" };

    /// <summary>Runs one command; returns null, or the line that says why it changed nothing.</summary>
    public static string Run(string line)
    {
        // Runs of spaces split to nothing extra, so a blank or all-space line gives "no command"
        // and runs no frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "no command";
        switch (words[0])
        {
            case "wait":
                // "wait 0" passes this check and runs no frame; a negative or non-numeric count is
                // rejected before any frame runs.
                if (words.Length != 2 || !int.TryParse(words[1], out int frames) || frames < 0) return "usage: wait N";
                Frames(new KeyCode[0], frames);
                return null;
            case "click":
                if (words.Length != 2 || !Buttons.Contains(words[1])) return "unknown button: " + string.Join(" ", words.Skip(1));
                // GetMethod with no binding flags finds only public methods. Scripts are searched
                // in scene order, then in component order, so the first match wins. For example,
                // "click StartGame" on the Start scene finds none and changes nothing.
                var button = Scripts().Select(s => (script: s, method: s.GetType().GetMethod(words[1]))).FirstOrDefault(b => b.method != null);
                if (button.method == null) return "no " + words[1] + " button in this scene";
                button.method.Invoke(button.script, null);
                // One frame follows the call so that its effects land, such as a scene load that
                // SceneManager.LoadScene leaves for the end of the frame.
                Engine.Step();
                return null;
            case "slide":
                // The invariant culture makes "0.5" parse the same on any machine locale.
                if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) return "usage: slide V";
                var volume = Scripts().OfType<VolControl>().FirstOrDefault();
                if (volume == null) return "no volume slider on the screen";
                var slider = volume.GetComponent<Slider>();
                slider.value = value;
                // SetLevel gets the slider's clamped value, not the typed one: in the Menu scene
                // "slide 0" becomes 0.0001 and "slide 5" becomes 1.
                volume.SetLevel(slider.value);
                Engine.Step();
                return null;
        }
        int count = 1;
        var names = words;
        // A trailing number is the frame count, so "D 5" holds D for five frames. "3" alone leaves
        // no key names, and "D 0" holds D for no frames.
        if (int.TryParse(words[^1], out int n) && n >= 0) { count = n; names = words[..^1]; }
        if (names.Length == 0) return "unknown command: " + line;
        var keys = new KeyCode[names.Length];
        for (int i = 0; i < names.Length; i++)
            if (!char.IsLetter(names[i][0]) || !Enum.TryParse(names[i], out keys[i])) return "unknown key or command: " + names[i];
        Frames(keys, count);
        return null;
    }

    /// <summary>Holds the keys for that many frames; they go down on the first.</summary>
    static void Frames(KeyCode[] keys, int count)
    {
        // Held keys stay in the set for every frame of the run, so GetKey is true throughout.
        Input.held.UnionWith(keys);
        for (int i = 0; i < count; i++)
        {
            // The down set is filled only for the first frame and emptied after each step, so
            // GetKeyDown fires once per command.
            if (i == 0) Input.down.UnionWith(keys);
            Engine.Step();
            Input.down.Clear();
        }
        // Clearing after the loop means no key stays held into the next command.
        Input.held.Clear();
    }

    /// <summary>
    /// Inactive objects are skipped, so a hidden panel's scripts cannot be clicked.
    /// </summary>
    static MonoBehaviour[] Scripts() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

    public static string Screen()
    {
        // If Music was never set, GetFloat leaves music at 0.
        Scenes.Mixer.GetFloat("Music", out float music);
        // Invariant formatting keeps the decimal point the same on every locale, which the tests'
        // exact screen lines rely on.
        var screen = new StringBuilder(FormattableString.Invariant($"scene {Engine.scene} frame {Engine.frame} timeScale {Time.timeScale} Music {music:0.##}\n"));
        foreach (var g in Engine.objects)
        {
            var p = g.transform.position;
            screen.Append(FormattableString.Invariant($"{g.name} [{g.tag}] ({p.x:0.00}, {p.y:0.00}) rot {g.transform.rotation.eulerAngles.z:0}"));
            if (g.GetComponent<TextMesh>() is TextMesh mesh) screen.Append($" \"{mesh.text}\"");
            if (g.GetComponent<Text>() is Text text) screen.Append($" \"{text.text}\"");
            if (g.GetComponent<Slider>() is Slider slider) screen.Append(FormattableString.Invariant($" {slider.value:0.####}/{slider.maxValue:0.##}"));
            // An animator appears only after something has called Play on it.
            if (g.GetComponent<Animator>() is Animator animator && animator.state != null) screen.Append(" " + animator.state);
            // Only objects whose names end in "Panel" show their state; other inactive objects are
            // still listed, with no mark.
            if (g.name.EndsWith("Panel")) screen.Append(g.activeSelf ? " active" : " hidden");
            screen.Append('\n');
        }
        return screen.ToString();
    }
}
