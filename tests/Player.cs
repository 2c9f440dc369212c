using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh player (no objects, scenes, preferences or keys) and the game's global
/// state as the game starts it, with the same random draws each run.
/// </summary>
public abstract class Player
{
    private static readonly Dictionary<FieldInfo, object> initial = Snapshot();

    private static Dictionary<FieldInfo, object> Snapshot()
    {
        var values = new Dictionary<FieldInfo, object>();
        foreach (FieldInfo field in typeof(CONTROLLER).GetFields(BindingFlags.Public | BindingFlags.Static))
            values[field] = field.GetValue(null) is Array a ? a.Clone() : field.GetValue(null);
        return values;
    }

    protected Player()
    {
        Engine.Reset();
        GameModel.isGamePaused = false;
        UnityEngine.Random.generator = new System.Random(20261213);
        foreach (var pair in initial)
            pair.Key.SetValue(null, pair.Value is Array a ? a.Clone() : pair.Value);
    }

    /// <summary>A script's own field, as a test reads its state.</summary>
    protected static object Private(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    /// <summary>The player taps a control, which must take the tap.</summary>
    protected static void Tap(AutoSpriteControlBase control) => Assert.True(control.Tap());

    /// <summary>The player presses and lets go of a key; one frame runs.</summary>
    protected static void Key(KeyCode key)
    {
        Input.TapKey(key);
        Engine.Frame();
    }
}
