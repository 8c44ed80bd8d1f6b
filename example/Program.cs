/*
 * The host program: does the Unity player's part for the intro scene. Arguments: the config URL
 * (none keeps dev mode) and the app version. It runs frames until the scene changes or the update
 * prompt shows, then prints what the player shows and clicks the prompt's button once.
 */
using System;
using System.Threading;
using Example;
using Fenranor.AddressableBridge;
using Launcher.Scripts.Saving;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const int maxFrames = 300;

if (args.Length > 1)
{
    Application.version = args[1];
}
var view = IntroScene.Build(args.Length > 0 ? args[0] : null);

bool prompted = false;
for (int frame = 0; frame < maxFrames && SceneManager.GetActiveScene().name == IntroScene.Name && !prompted; frame++)
{
    Player.RunFrame(1 / 60f);
    prompted = view.transform.localPosition.Equals(Vector3.zero);
    Thread.Sleep(10);
}

var resolution = UserSaving.GetResolution();
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
Console.WriteLine($"Saved resolution: {resolution.x}x{resolution.y}, full screen: {UserSaving.GetFullScreen()}");
Console.WriteLine("Addressable URL: " + (AddressableBridge.Instance.GetCustomUrl("HostingServicePort") ?? "(none)"));
if (prompted)
{
    Console.WriteLine("Prompt message: " + view.transform.Find("Message").GetComponent<Text>().text);
    Console.WriteLine("Prompt code: " + view.transform.Find("Code").GetComponent<Text>().text);
    view.transform.Find("Download").GetComponent<Button>().OnPointerClick(new PointerEventData());
}
