// The start: plays Unity's part for the scripts in src/ on the stand-ins in stubs/. It builds
// scene 0 in code, runs the frames, presses the buttons typed on standard input and prints the
// screen after each line.
using System;
using System.Globalization;
using System.Linq;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Engine.Start(Scene.Build);
        Engine.Step();
        PrintScreen();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Handle(line);
            PrintScreen();
        }
    }

    /// <summary>
    /// One typed line: "Type.Method [number]" presses a button as a Unity Button's OnClick does,
    /// on the component of that type on an active object, and lets one frame pass; "wait SECONDS"
    /// lets game time pass; "Games_BaseGamesApiMethodImpl [pointer]" makes that Java wrapper.
    /// </summary>
    public static void Handle(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        int number = 0;
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Engine.Run(seconds);
            return;
        }
        if (words.Length > 0 && words[0] == "Games_BaseGamesApiMethodImpl")
        {
            Games_BaseGamesApiMethodImpl<Result> wrapper = words.Length > 1 ? new Games_BaseGamesApiMethodImpl<Result>(new IntPtr(long.Parse(words[1]))) : new Games_BaseGamesApiMethodImpl<Result>(new GoogleApiClient());
            Console.WriteLine("java object " + (wrapper.javaClass ?? "(wrapped)") + " at " + wrapper.pointer + (wrapper.arguments == null ? "" : " with " + string.Join(", ", wrapper.arguments)));
            return;
        }
        string[] name = words.Length > 0 ? words[0].Split('.') : new string[0];
        MonoBehaviour target = name.Length == 2 ? UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == name[0]) : null;
        System.Reflection.MethodInfo method = target == null ? null : target.GetType().GetMethod(name[1]);
        if (method == null || method.GetParameters().Length != words.Length - 1 || (words.Length == 2 && !int.TryParse(words[1], out number)))
        {
            Console.WriteLine("no button " + line);
            return;
        }
        Engine.Send(target, name[1], words.Length == 2 ? new object[] { number } : new object[0]);
        Engine.Step();
    }

    /// <summary>
    /// The active cameras, the visible balls and aim arrows, and each visible panel of an active
    /// canvas with its visible texts and the fill of its bars.
    /// </summary>
    public static void PrintScreen()
    {
        Console.WriteLine("-- " + Time.time.ToString("F2") + " s");
        foreach (Camera camera in UnityEngine.Object.FindObjectsOfType<Camera>())
        {
            Console.WriteLine("camera " + camera.gameObject.name + " at " + camera.transform.position + " heading " + camera.transform.eulerAngles.y.ToString("F0"));
        }
        foreach (ballAttributes ball in UnityEngine.Object.FindObjectsOfType<ballAttributes>().Where(b => b.GetComponent<MeshRenderer>().enabled))
        {
            Console.WriteLine("ball " + ball.gameObject.name + " at " + ball.transform.position + " heading " + ball.transform.eulerAngles.y.ToString("F1"));
        }
        foreach (GameObject aim in GameObject.FindGameObjectsWithTag("Aim"))
        {
            Console.WriteLine("arrow " + aim.name + " heading " + aim.transform.parent.eulerAngles.y.ToString("F1"));
        }
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            foreach (Transform panel in canvas.transform)
            {
                Text[] texts = panel.gameObject.GetComponentsInChildren<Text>().Where(t => t.color.a > 0).ToArray();
                if (panel.gameObject.activeSelf && (texts.Length > 0 || panel.GetComponent<Text>() == null))
                {
                    Console.WriteLine(panel.gameObject.name + ": " + string.Join(" ", texts.Select(t => t.text == "" ? "-" : t.text)) + string.Concat(panel.gameObject.GetComponentsInChildren<Image>().Select(i => " | bar " + i.fillAmount.ToString("F2"))));
                }
            }
        }
    }
}
