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
    string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0)
        continue;
    switch (w[0])
    {
        case "tap":
            EngineHost.Touch(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
            EngineHost.Step(EngineHost.FrameTime);
            break;
        case "click":
            if (Find<Button>(w[1], "button") is Button button)
                button.OnPointerClick(new PointerEventData(EventSystem.current));
            break;
        case "toggle":
            if (Find<Toggle>(w[1], "toggle") is Toggle toggle)
                toggle.isOn = w[2] == "on";
            break;
        case "type":
            if (Find<InputField>(w[1], "input field") is InputField field)
                field.text = w.Length > 2 ? w[2] : "";
            break;
        case "key":
            EngineHost.Press(Enum.Parse<KeyCode>(w[1]));
            EngineHost.Run(2 * EngineHost.FrameTime);
            break;
        case "wait":
            EngineHost.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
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
