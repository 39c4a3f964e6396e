/*
 * Builds and drives the scene: the constructor fills Rotation's reference-typed public fields with
 * new objects, plays every dust system, sets up and wires the translate slider, then calls Start
 * on both scripts and one Frame, so a new Scene has already updated once. Command turns a line
 * into Rotation calls, slider moves, keys held in the static Input, or frames; State prints the
 * fields, which Fields<T> finds by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the scene: builds its objects, wires the translate slider to
/// TranslateTetra, runs frames and turns typed commands into the controls' calls.
/// </summary>
public class Scene
{
    public readonly Rotation rotation = new Rotation();
    public readonly rotationParticles particles = new rotationParticles { particles = new GameObject() };

    static readonly string[] Centres = { "Anahata", "Ajna", "Sahasrara", "Vishudha", "Manipura", "Svadhistana", "Muladhara" };
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        { "right", KeyCode.RightArrow }, { "left", KeyCode.LeftArrow }, { "space", KeyCode.Space }
    };

    public Scene()
    {
        // Every public field not of a value type, such as the GameObjects, Sliders, Materials,
        // Lights and ParticleSystems, gets a fresh instance, overwriting whatever Rotation's
        // initialisers put there.
        foreach (var field in typeof(Rotation).GetFields().Where(field => !field.FieldType.IsValueType))
        {
            field.SetValue(rotation, Activator.CreateInstance(field.FieldType));
        }
        // Every dust system plays on awake, as Unity's particle systems do by default, until Start stops it.
        foreach (var dust in Fields<ParticleSystem>())
        {
            dust.Value.Play();
        }
        // Min goes first: in the slider's default 0 to 1 range, a value of -0.05 would clamp to 0.
        // No handler is attached yet, so this change does not run TranslateTetra before Start.
        rotation.sld_Translate.minValue = -0.05f;
        rotation.sld_Translate.value = -0.05f;
        // The new value is dropped; from here every change of value, including clamps caused by
        // range changes, calls TranslateTetra at once, with no frame needed.
        rotation.sld_Translate.onValueChanged += value => rotation.TranslateTetra();
        rotation.SendMessage("Start");
        particles.SendMessage("Start");
        Frame();
    }

    /// <summary>
    /// Rotation's fields of that type, by name.
    /// </summary>
    public IEnumerable<KeyValuePair<string, T>> Fields<T>()
    {
        // Exact field type only; values are read as enumerated, so later changes show.
        return typeof(Rotation).GetFields().Where(field => field.FieldType == typeof(T))
            .Select(field => new KeyValuePair<string, T>(field.Name, (T)field.GetValue(rotation)));
    }

    void Frame()
    {
        rotation.SendMessage("Update");
        particles.SendMessage("Update");
    }

    /// <summary>
    /// Carries out one typed command; returns what to tell the user, or null.
    /// </summary>
    public string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 0 ? words[0] : "";
        // Only a line of exactly two words has an argument, so extra words make the command
        // unknown, as does an empty line.
        string argument = words.Length == 2 ? words[1] : "";
        // Invariant culture, so "0.5" parses alike in every locale.
        bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);

        if (name == "setup" && Centres.Contains(argument))
        {
            rotation.SendMessage("SetUp" + argument);
        }
        else if (name == "slider" && isNumber)
        {
            if (!rotation.sld_Translate.enabled)
            {
                return "the translate slider is disabled: choose a centre first";
            }
            // Maps 0 to 1 onto the slider's range: with min -0.05 and max 0.009, 0.6 gives -0.05 +
            // 0.6 × 0.059 = -0.0146; beyond the ends it clamps.
            rotation.sld_Translate.normalizedValue = number;
        }
        else if (name == "speed" && isNumber)
        {
            rotation.sld_body.value = number;
        }
        else if (name == "key" && argument == "none")
        {
            Input.held.Clear();
        }
        else if (name == "key" && Keys.TryGetValue(argument, out KeyCode key))
        {
            // Keys stay held across frames until "key none" releases all of them.
            Input.held.Add(key);
        }
        else if ((name == "down" || name == "up") && (argument == "right" || argument == "left"))
        {
            rotation.SendMessage("onPointer" + (name == "down" ? "Down" : "Up") + (argument == "right" ? "Right" : "Left") + "Btn");
        }
        else if (name == "click" && argument == "middle")
        {
            rotation.onPointerClickMiddleBtn();
        }
        else if (name == "frames" && int.TryParse(argument, out int count) && count >= 0)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }
        else if (words.Length == 1 && name == "quit")
        {
            rotation.QuitApp();
        }
        else
        {
            return "unknown command: " + line.Trim();
        }
        return null;
    }

    /// <summary>
    /// What the screen shows.
    /// </summary>
    public string State()
    {
        Rotation r = rotation;
        // Four decimals in invariant culture, so equal states give equal strings, which the tests
        // compare to show a refused command changed nothing.
        return string.Join(Environment.NewLine,
            "body rotation " + r.body.transform.rotation,
            "group position " + r.GroupTetra.transform.localPosition + " rotation " + r.GroupTetra.transform.localRotation + " scale " + r.GroupTetra.transform.localScale,
            "tetrahedron position " + r.Tetrahedron.transform.localPosition + " rotation " + r.Tetrahedron.transform.localRotation,
            "cone position " + r.Cone.transform.localPosition + " rotation " + r.Cone.transform.localRotation,
            "translate slider " + Describe(r.sld_Translate) + ", body slider " + Describe(r.sld_body),
            FormattableString.Invariant($"lights {r.l_GpTetra1.intensity:F4} {r.l_GpTetra2.intensity:F4} {r.l_GpTetra3.intensity:F4}"),
            "materials " + string.Join(" ", Fields<Material>().Select(material => material.Key + " " + material.Value.color)),
            "dust playing: " + string.Join(" ", Fields<ParticleSystem>().Where(dust => dust.Value.isPlaying).Select(dust => dust.Key)),
            "particles rotation " + particles.particles.transform.rotation);
    }

    static string Describe(Slider slider)
    {
        return FormattableString.Invariant($"{slider.value:F4} (normalised {slider.normalizedValue:F4}, {(slider.enabled ? "enabled" : "disabled")})");
    }
}
