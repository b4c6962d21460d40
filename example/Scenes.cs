// The host's part of a scene: the two scenes built in code, each script on an object named after it
// (or after the field that points at it), and every field it leaves empty filled with an object
// named after the field, as a scene file would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "MainMenu" and "Gameplay" scenes in code and registers them with Engine. Each builder
/// creates its scripts on new objects and sets a few values. It then calls FillAll, which walks
/// every live script and fills each empty field the inspector would show, if that field holds a
/// UnityEngine.Object type. Part supplies each value and reuses the newest object with the field's
/// name, so fields with the same name share one object. FillAll comes last so that every script
/// made before it is visited.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Element counts for the array fields FillAll fills, keyed by field name; an empty visible
    /// array field whose name is missing here makes FillAll throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int>
    {
        ["AllObjectives"] = 5, ["Indicators"] = 23, ["FenceParts"] = 19, ["AllPartsOfFencePointer"] = 19,
    };
    /// <summary>
    /// Names of the objects Part creates active; any other object it creates starts inactive unless
    /// a Text is asked of it.
    /// </summary>
    static readonly string[] StartOn = { "ManuPanel", "HutObjectives", "DaySound", "Sea", "offScreenArrow", "DisableBridgeHurdle", "shotgun" };
    static readonly string[] Descriptions = { "Are you sure?", "Come back soon!", "The island waits for you." };

    public static void Register()
    {
        Application.version = "1.0";
        Application.identifier = "com.island.survival";
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("Gameplay", Gameplay);
    }

    public static void MainMenu()
    {
        var menu = Script<MainMenuButton>("MainMenuButton", true);
        menu.clickenabler = menu.gameObject.AddComponent<AudioSource>();
        Script<popupExit>("popupExit", false);
        Script<_MoreGames>("popupMoreGame", false);
        Script<PrivacyPolicy>("popupPrivcyPolicy", false);
        Script<facebook>("popupFacebook", false);
        Script<FreeCash>("popupFreeCash", false);
        Script<Loading>("loading", false);
        Script<AddsManager>("AddsManager", true);
        Script<RateUS_Popup>("RateUS_Popup", true);
        Script<UpDateGame>("UpDateGame", true);
        // All four popups share one description list; each popup must show "descritions" and
        // "showRandomDescriptions" to the inspector, or Field returns null and SetValue throws.
        foreach (var popup in new MonoBehaviour[] { Find<popupExit>(), Find<_MoreGames>(), Find<PrivacyPolicy>(), Find<facebook>() })
        {
            Field(popup, "descritions").SetValue(popup, Descriptions);
            Field(popup, "showRandomDescriptions").SetValue(popup, true);
        }
        Field(Find<FreeCash>(), "reward").SetValue(Find<FreeCash>(), 100);
        FillAll();
    }

    public static void Gameplay()
    {
        var manager = Script<GameStateManager>("GameStateManager", true);
        manager.AllMessages = new[] { "Build the hut here", "Light the fire here", "Place the fence parts" };
        var lights = Script<LightsPerLevel>("LightsPerLevel", true);
        lights.gameObject.AddComponent<Light>();
        // 0 night, 1 day, 2 start, 3 evening, 4 almost night
        lights._colors = new[] { new Color(0.1f, 0.1f, 0.3f), new Color(1f, 1f, 0.9f), new Color(1f, 0.8f, 0.6f),
            new Color(1f, 0.5f, 0.3f), new Color(0.4f, 0.3f, 0.5f) };
        Script<soundManager>("soundManager", true);
        Script<DoorOfFence>("DoorOfFence", true);
        Script<DrawonedDead>("DrawonedDead", true);
        Script<Fader>("faderobject", false).gameObject.AddComponent<Animator>();
        Part("DoorAnim", typeof(Animator));
        Part("Sea", typeof(MeshRenderer));
        FillAll();
    }

    /// <summary>
    /// The object's active state is set before the component is added, and the component, not the
    /// object, is returned.
    /// </summary>
    static T Script<T>(string objectName, bool on) where T : MonoBehaviour
    {
        var go = new GameObject(objectName);
        go.SetActive(on);
        return go.AddComponent<T>();
    }

    /// <summary>The newest live object of that name (a kept one may share it), or null.</summary>
    public static GameObject Named(string name) => Engine.Objects.LastOrDefault(o => o.name == name);

    /// <summary>The newest live component of that type.</summary>
    public static T Find<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).Last(c => c != null);

    /// <summary>A field the inspector shows: public, or private and marked SerializeField.</summary>
    public static FieldInfo Field(object script, string name)
    {
        // Searches the runtime type's instance fields, both public and non-public.
        var field = script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return field != null && (field.IsPublic || field.IsDefined(typeof(SerializeField))) ? field : null;
    }

    static void FillAll()
    {
        // The scripts are copied to an array first, so scripts Part adds during filling are not
        // visited in this pass.
        foreach (var script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Array fields are judged by their element type, so a Transform[] field is treated
                // like a Transform field.
                var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                // Skips fields the inspector hides, fields already set, and fields of non-Object
                // types such as int or string.
                if (Field(script, field.Name) == null || field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
                if (!field.FieldType.IsArray)
                {
                    field.SetValue(script, Part(field.Name, type));
                    continue;
                }
                var parts = Array.CreateInstance(type, ArraySizes[field.Name]);
                // Each element gets its own object named with its index, e.g. "FenceParts[0]"
                // through "FenceParts[18]".
                for (int i = 0; i < parts.Length; i++) parts.SetValue(Part(field.Name + "[" + i + "]", type), i);
                field.SetValue(script, parts);
            }
    }

    /// <summary>The scene's object of that name (made when missing), or the component of that type on it.</summary>
    static UnityEngine.Object Part(string name, Type type)
    {
        // Types that are neither GameObject nor Component, such as Material, become new instances
        // named after the field and are never shared.
        if (!typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var go = Named(name);
        if (go == null)
        {
            go = new GameObject(name);
            // A new "Sea" object starts active, while a new "DoorAnim" starts inactive.
            go.SetActive(StartOn.Contains(name) || type == typeof(Text));
        }
        if (type == typeof(GameObject)) return go;
        // A component already on the object is reused, so two fields asking for the same type on
        // one name get the same component.
        return go.GetComponent(type) ?? go.AddComponent(type);
    }
}
