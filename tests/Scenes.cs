/*
 * Builds the game's scenes for tests by creating GameObjects, adding components and filling their
 * public fields in place of the scene files. Sprite, Control and Text hand off to
 * CheckLicenseScene, and Child attaches a new object to a parent. Preloader combines these helpers
 * into the Preloader scene. LoadTeams reads the team data without that scene.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The engine's part for the game's scenes: their objects, with the fields the scene files would fill.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The file is read once, when the class is first used, from the folder that holds the test
    /// binaries; if it is missing, the first use of Scenes fails.
    /// </summary>
    public static readonly string TeamsXml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Teams.xml"));

    public static GameObject Sprite<T>(string name, GameObject parent, float width = 100, float height = 40) where T : SpriteRoot, new() =>
        CheckLicenseScene.Sprite<T>(name, parent, width, height);

    public static T Control<T>(string name, GameObject parent) where T : SpriteRoot, new() =>
        Sprite<T>(name, parent).GetComponent<T>();

    public static SpriteText Text(string name, GameObject parent) => CheckLicenseScene.Text(name, parent, new Vector3(0, 0, 0));

    public static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        // A null parent leaves the new object at the scene root.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static void GuiCamera()
    {
        var camera = new GameObject("GUICamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<GUICameraView>();
    }

    public static PreloadView Preload(string name)
    {
        var root = new GameObject(name);
        PreloadView view = root.AddComponent<PreloadView>();
        // The three preload sprites get explicit sizes; the background is 800 by 600.
        view.PreloadBG = Sprite<UIStateToggleBtn>("PreloadBG", root, 800, 600);
        view.NWLogo = Sprite<UIStateToggleBtn>("NWLogo", root, 200, 100);
        view.PreloadBar = Sprite<UIStateToggleBtn>("PreloadBar", root, 800, 20);
        return view;
    }

    public static TextAsset Teams() => new TextAsset { name = "Teams", text = TeamsXml };

    public static GameObject Prefab(string name) => Engine.MakePrefab(new GameObject(name));

    /// <summary>The Preloader scene: loading screen, settings, the sound and scene controller, ads, the banner.</summary>
    public static void Preloader()
    {
        GuiCamera();
        new GameObject("SoundController").AddComponent<SoundController>();
        Preload("14_Preload");
        var xml = new GameObject("XML").AddComponent<XMLView>();
        xml.xmlAsset = Teams();
        var ads = new GameObject("AdIntegrate").AddComponent<AdIntegrate>();
        ads.adMob_PublisherID = "publisher";
        ads.AdMobEventListener = Prefab("AdMobAndroidEventListener");
        ads.AdMobManager = Prefab("AdMobAndroidManager");
        new GameObject("AdMobCreator").AddComponent<AdMobCreator>();
        var banner = new GameObject("AdBanner").AddComponent<AdBannerView>();
        banner.BG = Control<UIStateToggleBtn>("BG", banner.gameObject);
        banner.TEXT = Text("TEXT", banner.gameObject);
        banner.YesBtn = Control<UIButton>("YesBtn", banner.gameObject);
        banner.NoBtn = Control<UIButton>("NoBtn", banner.gameObject);
        // The banner is handed to the XML view only after all four of its controls are set.
        xml.AdBanner = banner.gameObject;
    }

    /// <summary>Loads the team data as the Preloader does, without its scene.</summary>
    public static void LoadTeams()
    {
        // The scene has a single Loader object whose DummyView has TestView set to false.
        Engine.RegisterScene("Data", () => new GameObject("Loader").AddComponent<DummyView>().TestView = false);
        Engine.LoadScene("Data");
        // Loader must be set before ParseXML is called, because parsing works through that object.
        XMLReader.Loader = GameObject.Find("Loader");
        XMLReader.ParseXML(TeamsXml);
    }
}
