using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills a view's public fields as its scene file would: each control, text or object a child of the
/// view, named after its field. The spec gives, by field name, an array's length (int), the control on a
/// GameObject field (Type; that of "GameObject", else UIButton, when not given) or a toggle's state names (string[]). Toggles
/// otherwise get the flag states "State 0" to "State 13". An array's elements take the spec of "name[]",
/// the fields of a holder (such as Team) that of "name.field".
/// </summary>
public static class ViewFiller
{
    public static readonly string[] FlagStates = BuildFlagStates();

    private static string[] BuildFlagStates()
    {
        var states = new string[14];
        for (int i = 0; i < states.Length; i++) states[i] = "State " + i;
        return states;
    }

    public static T View<T>(string name, GameObject parent, params object[] spec) where T : MonoBehaviour, new()
    {
        GameObject root = Scenes.Child(name, parent);
        T view = root.AddComponent<T>();
        var map = new Dictionary<string, object>();
        for (int i = 0; i + 1 < spec.Length; i += 2) map[(string)spec[i]] = spec[i + 1];
        Fill(view, root, map, "");
        return view;
    }

    private static void Fill(object target, GameObject root, Dictionary<string, object> spec, string prefix)
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
            if (f.GetValue(target) != null && !(f.FieldType.IsArray)) continue;
            string key = prefix + f.Name;
            spec.TryGetValue(key, out object how);
            if (f.FieldType.IsArray)
            {
                if (!(how is int n)) continue;
                Type element = f.FieldType.GetElementType();
                Array arr = Array.CreateInstance(element, n);
                for (int i = 0; i < n; i++) arr.SetValue(Make(element, f.Name + i, root, spec, key + "[]"), i);
                f.SetValue(target, arr);
            }
            else
            {
                object made = Make(f.FieldType, f.Name, root, spec, key);
                if (made != null) f.SetValue(target, made);
            }
        }
    }

    private static object Make(Type type, string name, GameObject root, Dictionary<string, object> spec, string key)
    {
        spec.TryGetValue(key, out object how);
        if (type == typeof(GameObject))
        {
            spec.TryGetValue("GameObject", out object fallback);
            Type control = how as Type ?? (how is string[] ? typeof(UIStateToggleBtn) : fallback as Type ?? typeof(UIButton));
            GameObject go = Scenes.Child(name, root);
            Add(go, control, how);
            return go;
        }
        if (typeof(SpriteRoot).IsAssignableFrom(type) || type == typeof(SpriteText) || type == typeof(UIScrollList))
        {
            GameObject go = Scenes.Child(name, root);
            return Add(go, type, how);
        }
        if (type.IsClass && type.IsSerializable && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
        {
            object holder = Activator.CreateInstance(type);
            Fill(holder, Scenes.Child(name, root), spec, key.Replace("[]", "") + ".");
            return holder;
        }
        return null;
    }

    private static Component Add(GameObject go, Type type, object how)
    {
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
        var c = (Component)add.Invoke(go, null);
        if (c is SpriteRoot sprite)
        {
            sprite.SetSize(100, 40);
            go.AddComponent<Renderer>();
        }
        if (c is UIStateToggleBtn toggle) toggle.states = how as string[] ?? FlagStates;
        return c;
    }
}
