using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: plays the CheckLicense scene, shows what its screen holds once the 5-second wait is over,
/// taps the button whose number is typed, and tells what follows. "--online" lets the licence check
/// reach its (refusing) server.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Engine.Reset();
        if (Array.IndexOf(args, "--online") >= 0)
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.RegisterScene("CheckLicense", () => CheckLicenseScene.Build());
        Engine.LoadScene("CheckLicense");
        Engine.Run(5.5f);

        List<AutoSpriteControlBase> buttons = PrintScreen();
        if (buttons.Count == 0) return 0;
        Console.Write("Tap button number: ");
        string line = Console.ReadLine();
        if (Console.IsInputRedirected) Console.WriteLine(line);
        if (!int.TryParse(line, out int n) || n < 1 || n > buttons.Count)
        {
            Console.WriteLine("No such button.");
            return 1;
        }
        buttons[n - 1].Tap();
        Engine.Frame();
        foreach (string url in Engine.openedURLs) Console.WriteLine("Opened " + url);
        if (Engine.quitRequested) Console.WriteLine("The application quit.");
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        return 0;
    }

    /// <summary>Prints the texts on show, then the buttons on show, numbered, with their captions.</summary>
    private static List<AutoSpriteControlBase> PrintScreen()
    {
        var buttons = new List<AutoSpriteControlBase>();
        var captions = new HashSet<SpriteText>();
        foreach (GameObject go in Engine.SceneObjects())
        {
            var button = go.GetComponent<UIButton>();
            if (button == null || button.IsHidden() || !button.controlIsEnabled) continue;
            buttons.Add(button);
            foreach (Transform child in go.transform)
                if (child.GetComponent<SpriteText>() is SpriteText caption) captions.Add(caption);
        }
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        foreach (GameObject go in Engine.SceneObjects())
        {
            var text = go.GetComponent<SpriteText>();
            if (text != null && !text.IsHidden() && !captions.Contains(text) && text.Text.Length > 0)
                Console.WriteLine(text.Text);
        }
        for (int i = 0; i < buttons.Count; i++)
        {
            string caption = "";
            foreach (Transform child in buttons[i].transform)
                if (child.GetComponent<SpriteText>() is SpriteText t && !t.IsHidden()) caption = t.Text;
            Console.WriteLine($"[{i + 1}] {caption}");
        }
        return buttons;
    }
}
