/*
 * Reads level and vehicle numbers from the arguments, loads the scene, then reads standard input a
 * line at a time until it ends. Each line is split into words and handed to Run, which picks the
 * Host call from the command word and the word count; Find and Where serve those commands. A
 * command that throws is reported as an error line and does not stop the loop.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the level scene with the saved level from the first argument and
/// the vehicle chosen in the menu from the second, then takes typed commands, one a line, until the
/// end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // A missing argument becomes 0; a non-numeric one throws here, outside the loop's catch.
        LevelScene.Load(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces are harmless and a blank line gives no
            // words.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = Host.Find(name);
        if (found == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return found;
    }

    static void Run(string[] words)
    {
        // Keying on the word and the count means a wrong number of words falls to default, e.g.
        // "wait 1 2" gives "wait/3".
        switch (words[0] + "/" + words.Length)
        {
            case "wait/2":
                Host.Step(double.Parse(words[1]));
                break;
            case "click/3":
            case "click/4":
                Host.Click(Find(words[1]), words[2], words.Length == 4 ? words[3] : null);
                break;
            case "key/2":
                Host.Key(Enum.Parse<KeyCode>(words[1]));
                break;
            case "axis/3":
                Host.Axis(words[1], float.Parse(words[2]));
                break;
            case "enter/3":
            case "exit/3":
                // Both commands share this case; the flag is true only for enter.
                Host.Trigger(Find(words[1]), Find(words[2]), words[0] == "enter");
                break;
            case "where/2":
                Where(Find(words[1]));
                break;
            case "pref/2":
                // An unset key reads as 0.
                Host.Show("pref " + words[1] + " " + PlayerPrefs.GetInt(words[1]));
                break;
            case "pref/3":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            default:
                throw new ArgumentException("unknown command " + string.Join(" ", words));
        }
    }

    // One line: position, facing direction, on or off, then each component that can be turned off.
    static void Where(GameObject target)
    {
        // Rotating forward gives the facing direction; activeInHierarchy reads off when any parent
        // is inactive.
        string line = target.name + " at " + target.transform.position + " facing " + target.transform.rotation * Vector3.forward
            + (target.activeInHierarchy ? " on" : " off");
        foreach (Component c in Host.Components(target))
        {
            if (c is Behaviour behaviour)
            {
                line += ", " + c.GetType().Name + (behaviour.enabled ? " on" : " off");
            }
            else if (c is Collider collider)
            {
                line += ", " + c.GetType().Name + (collider.enabled ? " on" : " off");
            }
        }
        Host.Show(line);
    }
}
