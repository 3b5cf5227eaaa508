// Console host of the game: loads its scenes in the engine stand-in, takes one command a line and
// prints the screen's texts. PlayerPrefs go to the folder GAME_DATA names, else the default.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

string data = Environment.GetEnvironmentVariable("GAME_DATA");
if (!string.IsNullOrEmpty(data))
    Application.persistentDataPath = data;

GameScenes.Register();
EngineHost.LoadScene(0);

// The active widget of that name, or null after telling the player there is none.
T Find<T>(string name, string what) where T : Component
{
    T found = EngineHost.Objects().Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    if (found == null)
        Console.WriteLine("no active " + what + " " + name);
    return found;
}

string line;
while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    switch (words[0])
    {
        case "tap":
            EngineHost.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
            EngineHost.Step(EngineHost.FrameTime);
            break;
        case "click":
            if (Find<Button>(words[1], "button") is Button button)
                button.OnPointerClick(new PointerEventData(EventSystem.current));
            break;
        case "toggle":
            if (Find<Toggle>(words[1], "toggle") is Toggle toggle)
                toggle.isOn = words[2] == "on";
            break;
        case "type":
            if (Find<InputField>(words[1], "input field") is InputField field)
                field.text = words.Length > 2 ? words[2] : "";
            break;
        case "key":
            EngineHost.Press(Enum.Parse<KeyCode>(words[1]));
            EngineHost.Run(2 * EngineHost.FrameTime);
            break;
        case "wait":
            EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        case "pause":
            EngineHost.Pause();
            break;
        case "resume":
            EngineHost.Resume();
            break;
        case "show":
            foreach (GameObject g in EngineHost.Objects().Where(g => g.activeInHierarchy))
            {
                Text text = g.GetComponent<Text>();
                if (text != null && text.enabled)
                    Console.WriteLine(g.name + ": " + text.text);
            }
            break;
        case "quit":
            // Leaving the app sends it to the background first, as a phone does.
            EngineHost.Pause();
            EngineHost.Quit();
            break;
        default:
            Console.WriteLine("commands: tap X Y, click NAME, toggle NAME on|off, type NAME TEXT, key NAME, wait SECONDS, pause, resume, show, quit");
            break;
    }
}
