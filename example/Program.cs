// Plays the engine's part for one spring-roll order, through src/'s scripts and the engine's
// stand-in: it builds each scene's objects in code (scenes are not written as assets; art is blank
// placeholders), runs frames and prints what happens. Game.db is kept in example/data.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The handler receives the loaded scene's name, and keeping it in scene is what lets
// RunUntilSceneChanges and the printed lines see each load.
string scene = "Loading";
SceneManager.sceneLoaded += name => scene = name;
// The data folder sits three levels above the build output directory, so the file is kept with the
// example rather than beside the binaries.
Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "../../../data");
Directory.CreateDirectory(Application.persistentDataPath);

void RunUntilSceneChanges()
{
    string from = scene;
    // The loop stops after 500 frames (10 seconds at the default 0.02 s step) even if no load
    // comes, so a scene that never changes ends the wait instead of hanging.
    for (int i = 0; i < 500 && scene == from; i++) Engine.Frame();
}

GameObject holder(string name)
{
    // Objects start inactive so that fields can be set on their components first: AddComponent
    // wakes nothing on an inactive object, and SetActive(true) then runs Awake with the fields in
    // place.
    GameObject go = new GameObject(name);
    go.SetActive(false);
    return go;
}

// The loading scene; the sound manager outlives it.
GameObject soundObject = holder("SoundManager");
SoundManager sound = soundObject.AddComponent<SoundManager>();
sound.efxSource = soundObject.AddComponent<AudioSource>();
sound.efxSourceLong = soundObject.AddComponent<AudioSource>();
sound.musicSource = soundObject.AddComponent<AudioSource>();
soundObject.SetActive(true);
// The object is active, so this component's Awake runs at once, before the loading scene's first
// frame.
new GameObject("DataBase").AddComponent<DataBaseSpringRoll>();
GameObject loading = holder("UI_Loading");
loading.AddComponent<UI_Loading>().nextScene = "SpringRollMenu";
loading.SetActive(true);
RunUntilSceneChanges();
Console.WriteLine("Scene: " + scene);

// The order menu.
GameObject menuObject = holder("UI_SpringRollMenu");
UI_SpringRollMenu menu = menuObject.AddComponent<UI_SpringRollMenu>();
// The order objects are active from the start and are not children of the menu object.
GameObject[] orders = Enumerable.Range(1, 3).Select(i => new GameObject("Order_" + i)).ToArray();
foreach (GameObject order in orders) order.AddComponent<Image>();
(menu.GoOrder1, menu.GoOrder2, menu.GoOrder3) = (orders[0], orders[1], orders[2]);
menu.GoLabel = new GameObject("Coins");
menu.GoLabel.AddComponent<Text>();
menu.ColorLock = new Color(0.5f, 0.5f, 0.5f);
menu.ColorNormal = Color.white;
menuObject.SetActive(true);
// One frame runs the menu's Start and Update before its label and order colours are printed.
Engine.Frame();
Console.WriteLine("Coins: " + menu.GoLabel.GetComponent<Text>().text);
// An order counts as locked only when its colour equals ColorLock exactly, channel by channel.
foreach (GameObject order in orders)
    Console.WriteLine(order.name + ": " + (order.GetComponent<Image>().color == menu.ColorLock ? "locked" : "unlocked"));
// Order_2 is clicked before Order_1. A requested load happens only at the end of a frame, so the
// frame after each click lets it take effect, and each printed scene shows whether that click
// changed it.
menu.OnClick(orders[1]);
Engine.Frame();
Console.WriteLine("Clicked Order_2, scene: " + scene);
menu.OnClick(orders[0]);
Engine.Frame();
Console.WriteLine("Clicked Order_1, scene: " + scene);

// The kitchen: a stage manager, Next and the countdown.
new GameObject("SpringRollStageManager").AddComponent<SpringRollStageManager>();
GameObject next = new GameObject("UI_Next");
next.AddComponent<UI_Next>().NextScene = "SpringRollFried";
// Parenting keeps the new object's world position, and Find then looks it up by name among
// UI_Next's children.
new GameObject("NextCanvas").transform.parent = next.transform;
Canvas nextCanvas = next.transform.Find("NextCanvas").gameObject.AddComponent<Canvas>();
// The canvas starts hidden, and the last line prints whether it was shown by the end.
nextCanvas.enabled = false;
GameObject countDownCanvas = new GameObject("CountDownCanvas");
countDownCanvas.AddComponent<Canvas>();
GameObject countDown = holder("UI_CountDown");
// The countdown is parented while still inactive, so its components can be set up before anything
// wakes.
countDown.transform.parent = countDownCanvas.transform;
UI_CountDown timer = countDown.AddComponent<UI_CountDown>();
countDown.AddComponent<ZoomInOut>();
timer.maskImage = countDown.AddComponent<Image>();
timer.characterImage = new GameObject("Character").AddComponent<Image>();
timer.colors = new[] { Color.white, Color.white, Color.red, Color.red };
timer.spritesFrog = Enumerable.Range(0, 4).Select(i => new Sprite("Frog" + i)).ToArray();
countDown.SetActive(true);
Engine.Frame();
// Each pass prints the names in GameData.CookingObjectList, marking any that no live object
// carries. It then posts SM_LoadNextStage and runs 2.1 seconds, about 105 frames of 0.02 s. The
// loop ends only when the list is empty.
for (int stage = 1; ; stage++)
{
    string[] spawned = GameData.CookingObjectList.Select(o => o.ObjectName).ToArray();
    if (spawned.Length == 0) break;
    Console.WriteLine("Stage " + stage + ": " + string.Join(", ", spawned.Select(n => GameObject.Find(n) != null ? n : n + " (missing)")));
    // The sender is null, and the name alone picks the observers.
    NotificationCenter.DefaultCenter().PostNotification(null, "SM_LoadNextStage");
    Engine.Run(2.1f);
}
Console.WriteLine("Next shown: " + nextCanvas.enabled + ", countdown shown: " + countDownCanvas.GetComponent<Canvas>().enabled);
