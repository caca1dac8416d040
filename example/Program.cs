// The example host: does the engine's part for the game. It builds the scenes, starts "AnaMenu",
// and plays frames from the commands it reads, one a line:
//   SECONDS [Horizontal=V] [Vertical=V] [Fire1] [Space]   plays SECONDS with those inputs held
//   OyunaGit | Cik                                        presses that menu button, plays one frame
// After each line it prints the time, the scene, the level's label, Animator and music, and each
// object's name and x, y.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Command(line))
            {
                Console.Error.WriteLine("cannot read: " + line);
                continue;
            }
            if (Host.QuitRequested)
            {
                Console.WriteLine("quit");
                return;
            }
            Console.Write(Report());
        }
    }

    public static void Start()
    {
        Scenes.Register();
        Host.Start("AnaMenu");
    }

    /// <summary>Carries out one command line; false when it cannot be read, and then nothing is played.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && (words[0] == "OyunaGit" || words[0] == "Cik"))
        {
            anamenukontrol menu = Host.Scene.Select(g => g.GetComponent<anamenukontrol>()).FirstOrDefault(m => m != null);
            if (menu == null)
            {
                return false;
            }
            if (words[0] == "OyunaGit")
            {
                menu.OyunaGit();
            }
            else
            {
                menu.Cik();
            }
            Host.Frame();
            return true;
        }
        if (words.Length == 0 || !float.TryParse(words[0], out float seconds) || seconds < 0)
        {
            return false;
        }
        Input.Release();
        foreach (string word in words.Skip(1))
        {
            string[] axis = word.Split('=');
            if (axis.Length == 2 && (axis[0] == "Horizontal" || axis[0] == "Vertical")
                && float.TryParse(axis[1], out float value) && Math.Abs(value) <= 1)
            {
                Input.SetAxis(axis[0], value);
            }
            else if (word == "Fire1" || word == "Space")
            {
                Input.Hold(word);
            }
            else
            {
                return false;
            }
        }
        Host.Play(seconds);
        return true;
    }

    public static string Report()
    {
        StringBuilder report = new StringBuilder($"t={Time.time:0.00} scene={Host.SceneName}");
        if (Host.SceneName == "level 1")
        {
            GameObject score = Host.Scene.First(g => g.name == "Score");
            GameObject music = Host.Scene.First(g => g.name == "Music");
            report.Append($" label=\"{score.GetComponent<Text>().text}\"");
            report.Append(score.GetComponent<Animator>().enabled ? " animator=on" : " animator=off");
            report.Append(music.GetComponent<AudioSource>().mute ? " music=muted" : " music=on");
        }
        report.AppendLine();
        foreach (GameObject g in Host.Scene)
        {
            report.AppendLine($"{g.name} {g.transform.position.x:0.00} {g.transform.position.y:0.00}");
        }
        return report.ToString();
    }
}
