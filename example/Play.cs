// The engine's part of starting CyberPaddle: loads the scene, then runs its frames from commands on standard
// input, one a line, and after each shows what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class Scene
{
    public static void Main()
    {
        Scene scene = new Scene();
        // Shown before any frame has run, so no script's Start has been called yet.
        Console.WriteLine(scene.Show());
        string line;
        // ReadLine gives null at the end of input, and that ends the run.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                // Engine catches and prints exceptions thrown by scripts. This catch gets
                // malformed commands, such as a missing count, a count that is not an integer, or
                // a key name that is not in KeyCode.
                scene.Command(line);
            }
            catch (Exception)
            {
                Console.WriteLine("unknown command (KEY, KEY N, KEY+KEY, wait N, click NAME)");
            }
            Console.WriteLine(scene.Show());
        }
    }

    // KEY pressed for one frame, KEY N held for N frames, KEY+KEY together, wait N frames, click NAME.
    public void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "click")
        {
            // The button's handler runs at once, without advancing a frame.
            if (!Engine.Click(words[1]))
            {
                Console.WriteLine(words[1] + " is not on screen or not clickable");
            }
        }
        else if (words[0] == "wait")
        {
            // The count is parsed again on each pass, and a count of 0 or less runs no frame.
            for (int i = 0; i < int.Parse(words[1]); i++)
            {
                Engine.Frame();
            }
        }
        else
        {
            // The names are case-sensitive KeyCode names, and W+UpArrow holds both keys in the
            // same frames.
            KeyCode[] keys = words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
            int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
            // A frame with no keys follows, so the next command's keys are pressed anew. After
            // "Space", a second "Space" finds last empty, so GetKeyDown is true again. This is
            // also why "W 3" runs four frames.
            Engine.Frame();
        }
    }

    public string Show()
    {
        List<string> lines = new List<string>();
        lines.Add("screens: " + string.Join(", ", new[] { menu, infos, breakOut, pong }.Where(s => s.activeSelf).Select(s => s.name)));
        string score = "score: " + game.pLText.text + " : " + game.pRText.text;
        if (pong.activeSelf && hotKeys.infoLable.y > -5)
        {
            score += "   info: " + infoLabel.text;
        }
        lines.Add(score);
        lines.Add(string.Format("ball: {0:0.00}, {1:0.00}   paddles: y {2:0.00}, {3:0.00}   camera: {4:0.00}, {5:0.00}   hotkey panel: y {6:0.00}",
            ball.transform.position.x, ball.transform.position.y, left.transform.position.y, right.transform.position.y,
            camera.transform.position.x, camera.transform.position.y, hotKeyPanel.transform.position.y));
        string[] shown = { "GlobalLight", "DarknessLight", "RealisticLight", "HotKeyLight", "DarknessHotKeyLight", "LeftRobot", "RightRobot", "Music", "Particles" };
        // Ghost balls are the Instantiate copies of the GhostBall template, and they are counted
        // whether they are active or not.
        lines.Add("on: " + string.Join(", ", Engine.objects.Where(o => shown.Contains(o.name) && o.activeSelf).Select(o => o.name))
            + "   ghost balls: " + Engine.objects.Count(o => o.name == "GhostBall(Clone)") + "   party tick: " + party.tick);
        return string.Join(Environment.NewLine, lines);
    }
}
