/*
 * Builds the CheckLicense scene in code. It makes a camera object carrying the GUI camera view,
 * then a root object whose licence component is given two background sprites, an instruction text
 * and three buttons, each with a caption text as its child. Sprite and Text each create a named
 * object under a given parent, and Build puts their results into the licence component's fields.
 */
using UnityEngine;

/// <summary>
/// The engine player's part for the first scene, CheckLicense: its objects, with the fields the scene
/// file would fill (the licence script with its text and three buttons, and the GUI camera).
/// </summary>
public static class CheckLicenseScene
{
    /// <summary>
    /// These are the captions by button index: button 0 reads Buy, and buttons 1 and 2 both read
    /// Quit.
    /// </summary>
    public static readonly string[] Captions = { "Buy", "Quit", "Quit" };

    public static CheckLicense Build()
    {
        var camera = new GameObject("GUICamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<GUICameraView>();

        var root = new GameObject("CheckLicense");
        CheckLicense license = root.AddComponent<CheckLicense>();
        license.MainBG = Sprite<UIStateToggleBtn>("MainBG", root, 800, 600);
        license.BG = Sprite<UIStateToggleBtn>("BG", root, 600, 400);
        license.InstrText = Text("InstrText", root, new Vector3(0, 60, 0));
        license.NavigationBtns = new GameObject[3];
        license.NavigationTitles = new SpriteText[3];
        for (int i = 0; i < 3; i++)
        {
            license.NavigationBtns[i] = Sprite<UIButton>("NavigationBtn" + i, root, 160, 50);
            // The buttons sit in one row 150 below the centre, at x = -200, 0 and 200 for i = 0, 1
            // and 2.
            license.NavigationBtns[i].transform.localPosition = new Vector3(-200 + 200 * i, -150, 0);
            // Each caption is made a child of its button, so code that walks a button's children
            // finds its label.
            license.NavigationTitles[i] = Text("NavigationTitle" + i, license.NavigationBtns[i], new Vector3(0, 0, -1));
            license.NavigationTitles[i].Text = Captions[i];
        }
        return license;
    }

    public static GameObject Sprite<T>(string name, GameObject parent, float width, float height) where T : SpriteRoot, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<T>().SetSize(width, height);
        return go;
    }

    public static SpriteText Text(string name, GameObject parent, Vector3 localPosition)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go.AddComponent<SpriteText>();
    }
}
