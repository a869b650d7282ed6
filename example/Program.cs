// The start: registers the game's three scenes, loads scene 0 and turns typed commands, one a
// line, into the player's input until standard input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        // ReadLine gives null only when standard input ends; an empty line still goes to Command,
        // which ignores it.
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// press NAME, touch A B, part A B, wait SECONDS or show NAME.
    /// </summary>
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // Wait is matched before any name lookup because its argument is a number; "wait" with a
        // bad or missing number falls through and its word is looked up as an object name.
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return;
        }
        // Each word after the first is looked up by name in the loaded scene.
        var objects = words.Skip(1).Select(Engine.Find).ToArray();
        // Objects skip the command word, so a null at index i names words[i + 1]; in "touch A B"
        // with B missing, i is 1 and words[2] is reported.
        int missing = Array.IndexOf(objects, null);
        if (missing >= 0)
        {
            Console.WriteLine(words[missing + 1] + ": no such object in scene " + Engine.scene);
            return;
        }
        if (words[0] == "press" && objects.Length == 1)
        {
            var button = objects[0].GetComponent<Button>();
            // A press fails if the object has no Button, the button is not interactable, or the
            // object is hidden.
            if (button == null || !button.interactable || !objects[0].activeSelf)
            {
                Console.WriteLine(words[1] + " can't be pressed now");
                return;
            }
            button.onClick();
        }
        else if (words[0] == "touch" && objects.Length == 2)
        {
            Engine.Touch(objects[0], objects[1]);
        }
        else if (words[0] == "part" && objects.Length == 2)
        {
            Engine.Part(objects[0], objects[1]);
        }
        else if (words[0] == "show" && objects.Length == 1)
        {
            Console.WriteLine(Engine.Show(objects[0]));
        }
        else
        {
            // This is also reached when a known command has the wrong number of names.
            Console.WriteLine("commands: press NAME, touch A B, part A B, wait SECONDS, show NAME");
        }
    }
}
