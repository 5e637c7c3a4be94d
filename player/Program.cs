// The start: does the Unity player's and the AR camera's part for the scripts in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

// Drives the scene scripts from text commands on standard input and prints one state line after
// each command that succeeds. Load builds a level's objects, wires the scripts' fields to them,
// and sends Awake once all of them are wired. Each later command either lets time pass, touches
// the screen, sets a card's static found flag, or calls a named method on a named object. A level
// the scripts switch to is rebuilt before the state line is printed, so that line already shows
// the new scene; a failing command prints only its error message.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Maps the first word of a command, such as "Main" or "WaterGame", to the object that holds that
// script; Load clears it.
var objects = new Dictionary<string, GameObject>();
// Kept in creation order, which is the order the state line lists the active ones.
var shown = new List<GameObject>();
Image bar = null;
Text score = null;
string scene = null;
// Checked only before the next line is read, so the command during which the player quits still
// prints its state line.
bool quit = false;
Application.quitting += () => quit = true;

// Objects that the scripts show or hide, as the scene's inspector wired them.
GameObject Shown(string name, bool active) {
    var go = new GameObject(name);
    go.SetActive(active);
    shown.Add(go);
    return go;
}

// Registers the new object under its name and returns the script so that Load can set its fields
// before Awake.
T Script<T>(string name) where T : MonoBehaviour, new() => (objects[name] = new GameObject(name)).AddComponent<T>();

void Load(string level) {
    // Setting both keeps the loop's level check from reloading the scene that is being built.
    Application.loadedLevelName = scene = level;
    objects.Clear();
    shown.Clear();
    bar = null;
    score = null;
    if (level == "Opening") {
        var opening = Script<opening_cs>("Opening");
        opening.video = Shown("Video", false);
        opening.Loading = Shown("Loading", true);
        var loadingBar = new GameObject("LoadingBar");
        loadingBar.transform.SetParent(opening.Loading.transform);
        opening.loadingBar_insize = bar = loadingBar.AddComponent<Image>();
    } else {
        var manager = Script<videoManager_cs>("Main");
        // Only indices 1 to 21 are filled; index 0 stays null and false.
        manager.isShowing = new bool[22];
        manager.videoClip = new GameObject[22];
        for (int i = 1; i < 22; i++) {
            manager.videoClip[i] = new GameObject("Card" + i);
            // Each card gets "Target" as child 0 and its video as child 1, named with two digits,
            // as in Video03.
            new GameObject("Target").transform.SetParent(manager.videoClip[i].transform);
            Shown($"Video{i:00}", true).transform.SetParent(manager.videoClip[i].transform);
        }
        manager.AR_Animation = Shown("AR_Animation", false);
        var game = Script<waterGame_cs>("WaterGame");
        game.click = manager.Click = Shown("Click", true);
        game.scoreText = manager.Score = Shown("Score", true);
        score = manager.Score.AddComponent<Text>();
    }
    // Every script object needs an Awake method: SendMessage throws when nothing receives it, and
    // Load runs outside the try.
    foreach (var go in objects.Values) {
        go.SendMessage("Awake");
    }
    if (level == "Main") {
        // Added after the Awake loop, so the camera script gets no Awake; in Opening there is no
        // "ARCamera", so a tap prints a missing-key error.
        Script<CameraFocus>("ARCamera");
    }
}

// The fingers on the screen; the camera's Update sees them.
void Touch(int fingers, TouchPhase phase) {
    Input.touches = Enumerable.Repeat(new Touch { phase = phase }, fingers).ToArray();
    objects["ARCamera"].SendMessage("Update");
}

Load("Opening");
string line;
while (!quit && (line = Console.ReadLine()) != null) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try {
        if (words[0] == "wait") {
            Time.Advance(float.Parse(words[1]));
        } else if (words[0] == "tap") {
            // "tap 0.1 2" touches with two fingers, lets 0.1 s pass, then lifts them.
            int fingers = words.Length > 2 ? int.Parse(words[2]) : 1;
            Touch(fingers, TouchPhase.Began);
            Time.Advance(float.Parse(words[1]));
            Touch(fingers, TouchPhase.Ended);
        } else if (words[0] == "card") {
            // "card 3 1" sets cared_03_isShowing to true, and any value other than "1" sets it to
            // false.
            typeof(videoManager_cs).GetField($"cared_{int.Parse(words[1]):00}_isShowing").SetValue(null, words[2] == "1");
        } else {
            objects[words[0]].SendMessage(words[1]);
        }
    } catch (Exception e) {
        Console.WriteLine(e.Message);
        continue;
    }
    // A level that a script asked for replaces the scene.
    if (Application.loadedLevelName != scene) {
        Load(Application.loadedLevelName);
    }
    // Gives lines such as "Opening: Loading bar=0.50" or "Main: Click Score 0.5分！".
    var state = scene + ":" + string.Concat(shown.Where(go => go.activeSelf).Select(go => " " + go.name));
    if (bar != null) {
        state += $" bar={bar.fillAmount:0.00}";
    }
    if (score != null && score.gameObject.activeSelf) {
        state += " " + score.text;
    }
    Console.WriteLine(state + " focus=" + CameraDevice.Instance.focusMode);
}
