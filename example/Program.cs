// Plays Unity's part for the game: starts scene "main" and runs the player's commands, one a line,
// until the input ends or the game quits. PlayerPrefs are kept in the file named by the first argument.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Start(args.Length > 0 ? args[0] : "player.prefs");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        PlayerPrefs.Save();   // as Unity's player does when it quits
    }
}

public static class Commands
{
    // click NAME | drag NAME X Y [X Y ...] | key KEY | show [NAME]
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
        {
            Input.keyDown = key;
            Engine.Frame();
        }
        else if (words[0] == "show")
        {
            Engine.Frame();
            foreach (GameObject o in words.Length > 1 ? Engine.objects.Where(o => o.name == words[1]) : Engine.objects)
            {
                if (o.activeInHierarchy)
                    Console.WriteLine(Describe(o));
            }
        }
        else if (target == null || (words[0] != "click" && words[0] != "drag"))
            Console.WriteLine("? " + line);
        else if (words[0] == "click" && target.GetComponent<Button>() != null)
        {
            Button button = target.GetComponent<Button>();
            Engine.Frame(() => { if (button.interactable) button.onClick.Invoke(); });
        }
        else if (words[0] == "click" && target.GetComponent<Toggle>() != null)
        {
            Toggle toggle = target.GetComponent<Toggle>();
            Engine.Frame(() => toggle.isOn = !toggle.isOn);
        }
        else
        {
            // Pressed at the object's place, moved through the points a frame each, released at the last
            Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
            Input.mouseDown = true;
            Engine.Frame();
            for (int i = 2; i + 1 < words.Length; i += 2)
            {
                Input.mousePosition = new Vector3(float.Parse(words[i], CultureInfo.InvariantCulture), float.Parse(words[i + 1], CultureInfo.InvariantCulture), 0);
                Engine.Frame();
            }
            Input.mouseUp = true;
            Engine.Frame();
        }
    }

    static string Describe(GameObject o)
    {
        string text = o.name + " position " + o.transform.position + " scale " + o.transform.localScale;
        Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null)
        {
            int visible = 0;
            for (int x = 0; x < sprite.texture.width; x++)
                for (int y = 0; y < sprite.texture.height; y++)
                    visible += sprite.texture.GetPixel(x, y).a > 0 ? 1 : 0;
            text += " sprite " + (sprite.name ?? "(created)") + " visible " + visible;
        }
        if (o.GetComponent<Image>()?.sprite != null)
            text += " image " + o.GetComponent<Image>().sprite.name;
        if (o.GetComponent<Button>() != null)
            text += " interactable " + o.GetComponent<Button>().interactable;
        if (o.GetComponent<Toggle>() != null)
            text += " isOn " + o.GetComponent<Toggle>().isOn;
        return text;
    }
}
