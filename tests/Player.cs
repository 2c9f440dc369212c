using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh player (no objects, scenes, preferences or keys) and the game's global
/// state as the game starts it.
/// </summary>
public abstract class Player
{
    protected Player()
    {
        Engine.Reset();
        foreach (var field in typeof(CONTROLLER).GetFields(BindingFlags.Public | BindingFlags.Static))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        typeof(CONTROLLER).TypeInitializer.Invoke(null, null);
    }
}
