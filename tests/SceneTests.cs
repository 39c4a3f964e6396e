/*
 * Each test builds a fresh Scene through Run, feeds it commands and reads Rotation's results back
 * through its fields. A new Scene has already run Start and one frame, and slider moves act at
 * once through the onValueChanged wiring, with no frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Input and Application are static, as in the player: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    static Scene Run(params string[] commands)
    {
        // Input.held is static, so keys held in an earlier test would leak into this one.
        Input.held.Clear();
        var scene = new Scene();
        foreach (string command in commands)
        {
            // A refused command returns a message and fails the test.
            Assert.Null(scene.Command(command));
        }
        return scene;
    }

    /// <summary>
    /// Angle of a turn about one axis: 1° about y stores y = sin 0.5° and w = cos 0.5°, and 2 ×
    /// atan2 returns 1.
    /// </summary>
    static float Degrees(float axis, float w) => 2 * MathF.Atan2(axis, w) * 180 / MathF.PI;

    static float[] Channels(Color color) => new[] { color.r, color.g, color.b, color.a };

    static bool[] Playing(Scene scene, string prefix) =>
        scene.Fields<ParticleSystem>().Where(dust => dust.Key.StartsWith(prefix)).Select(dust => dust.Value.isPlaying).ToArray();

    /// <summary>
    /// Only that material has gained amount on each channel; the others are untouched.
    /// </summary>
    static void OnlyGlows(Scene scene, Material glowing, float amount)
    {
        // Materials compare by reference; a null glowing expects every channel at 0, to 5
        // decimals.
        foreach (var material in scene.Fields<Material>())
        {
            Assert.All(Channels(material.Value.color), channel => Assert.Equal(material.Value == glowing ? amount : 0, channel, 5));
        }
    }

    [Fact]
    public void StartStopsTheDustParksTheGroupAndLocksTheSlider()
    {
        Scene scene = Run("frames 3");
        // All 21 dust fields, played by the constructor, are stopped after Start and three frames.
        Assert.Equal(21, Playing(scene, "").Length);
        Assert.DoesNotContain(true, Playing(scene, ""));
        Assert.True(scene.rotation.GroupTetra.transform.localPosition == new Vector3(0, -10, 0));
        Assert.False(scene.rotation.sld_Translate.enabled);
        string before = scene.State();
        Assert.NotNull(scene.Command("slider 0.5"));
        Assert.Equal(before, scene.State());
    }

    [Fact]
    public void ChoosingACentrePlacesTheGroupAndUnlocksTheSliderTheNextFrame()
    {
        Scene scene = Run("setup Ajna");
        Rotation r = scene.rotation;
        Assert.True(r.GroupTetra.transform.localPosition == new Vector3(0.002f, 0.016f, -0.05f));
        Assert.True(r.GroupTetra.transform.localScale == new Vector3(0.007f, 0.007f, 0.007f));
        Assert.Equal((-0.05f, 0.009f, -0.05f), (r.sld_Translate.minValue, r.sld_Translate.maxValue, r.sld_Translate.value));
        Assert.False(r.sld_Translate.enabled);
        Assert.Null(scene.Command("frames 1"));
        Assert.True(r.sld_Translate.enabled);
        Assert.Null(scene.Command("slider 0.6"));
        Assert.Null(scene.Command("frames 1"));
        OnlyGlows(scene, r.AjnaMat, 0.001f);
    }

    [Fact]
    public void SwitchingCentreResetsTheSliderStopsTheOldDustAndUndoesTheTilt()
    {
        // Slider 0.8 and a frame set the muladhara dust playing; switching centre must undo that,
        // reset the value and clear the tilt without a frame.
        Scene scene = Run("setup Muladhara", "frames 1", "slider 0.8", "frames 1");
        Assert.DoesNotContain(false, Playing(scene, "muladhara"));
        Assert.Null(scene.Command("setup Anahata"));
        Assert.Equal(-0.05f, scene.rotation.sld_Translate.value);
        Assert.DoesNotContain(true, Playing(scene, "muladhara"));
        Assert.Equal(0, scene.rotation.GroupTetra.transform.localRotation.x);
    }

    [Fact]
    public void TheSliderMovesTheGroupLightsItAndSpinsTheTetrahedron()
    {
        // Normalised 0.49 gives value -0.01962, which the group's z follows; lights read 0.98 and
        // the tetrahedron has turned 24.5 degrees.
        Rotation r = Run("setup Anahata", "frames 1", "slider 0.49", "frames 1").rotation;
        Assert.All(new[] { r.l_GpTetra1, r.l_GpTetra2, r.l_GpTetra3 }, light => Assert.Equal(0.98f, light.intensity, 5));
        Assert.Equal(-0.01962f, r.sld_Translate.value, 5);
        Assert.True(r.GroupTetra.transform.localPosition == new Vector3(0.002f, -0.024f, r.sld_Translate.value));
        Assert.Equal(1000, r.Cone.transform.localPosition.z);
        Assert.Equal(24.5f, Degrees(r.Tetrahedron.transform.rotation.z, r.Tetrahedron.transform.rotation.w), 3);
    }

    [Fact]
    public void FromHalfBothShapesShowAndFromThreeQuartersOnlyTheCone()
    {
        Scene scene = Run("setup Ajna", "frames 1", "slider 0.5", "frames 1");
        Transform tetrahedron = scene.rotation.Tetrahedron.transform, cone = scene.rotation.Cone.transform;
        // At 0.5 both shapes sit at z 0, turned 25 and 5 degrees about z; at 0.75 the tetrahedron
        // moves to z 1000 and the cone's turn doubles.
        Assert.Equal((0, 0), (tetrahedron.localPosition.z, cone.localPosition.z));
        Assert.Equal(25, Degrees(tetrahedron.rotation.z, tetrahedron.rotation.w), 3);
        Assert.Equal(5, Degrees(cone.rotation.z, cone.rotation.w), 3);
        Assert.Null(scene.Command("slider 0.75"));
        Assert.Equal(0.75f, scene.rotation.sld_Translate.normalizedValue);
        Assert.Null(scene.Command("frames 1"));
        Assert.Equal((1000, 0), (tetrahedron.localPosition.z, cone.localPosition.z));
        Assert.Equal(10, Degrees(cone.rotation.z, cone.rotation.w), 3);
    }

    [Theory]
    [InlineData("Muladhara", -0.059f - 0.003f, 1)]
    [InlineData("Sahasrara", 0.007f + 0.003f, -1)]
    public void MuladharaAndSahasraraTiltTheGroupAndStepItsHeight(string centre, float y, int tilt)
    {
        // No frame follows the slider move, so tilt and height come from TranslateTetra through
        // onValueChanged alone.
        Rotation r = Run("setup " + centre, "frames 1", "slider 0.62").rotation;
        Quaternion rotation = r.GroupTetra.transform.localRotation;
        // Expected is (tilt × 0.62, 0, 0, 1) normalised as the Transform stores it: length ≈
        // 1.1766, so x ≈ ±0.5269 and w ≈ 0.8499.
        float length = MathF.Sqrt(1 + 0.62f * 0.62f);
        Assert.Equal(tilt * 0.62f / length, rotation.x, 4);
        Assert.Equal(1 / length, rotation.w, 4);
        Assert.Equal(y, r.GroupTetra.transform.localPosition.y, 5);
    }

    [Fact]
    public void PastSevenTenthsTheChosenCentreGlowsAndItsDustPlays()
    {
        // Two frames above 0.7 give 0.002 and play all three vishudha systems; one frame at 0.51
        // adds 0.001 but stops all dust.
        Scene scene = Run("setup Vishudha", "frames 1", "slider 0.71", "frames 2");
        OnlyGlows(scene, scene.rotation.VishudhaMat, 0.002f);
        Assert.Equal(new[] { true, true, true }, Playing(scene, "vishudha"));
        Assert.Null(scene.Command("slider 0.51"));
        Assert.Null(scene.Command("frames 1"));
        OnlyGlows(scene, scene.rotation.VishudhaMat, 0.003f);
        Assert.DoesNotContain(true, Playing(scene, ""));
    }

    [Fact]
    public void WithNoCentreChosenNothingGlowsOrPlays()
    {
        Scene scene = Run();
        // Set directly, bypassing Command's locked-slider check, since no centre has unlocked it.
        scene.rotation.sld_Translate.normalizedValue = 0.8f;
        Assert.Null(scene.Command("frames 1"));
        OnlyGlows(scene, null, 0);
        Assert.DoesNotContain(true, Playing(scene, ""));
    }

    [Fact]
    public void ChangeBrightnessAddsToEachChannelUpTo255()
    {
        Assert.Equal(new[] { 0.101f, 0.201f, 0.301f, 0.401f }, Channels(Rotation.ChangeBrightness(new Color(0.1f, 0.2f, 0.3f, 0.4f), 0.001f)));
        Assert.Equal(new[] { 255f, 255f, 255f, 255f }, Channels(Rotation.ChangeBrightness(new Color(255, 255, 255, 255), 1)));
    }

    [Fact]
    public void TheBodyTurnsWithTheSliderKeysAndButtonsAndResets()
    {
        // Speed 0.5 and two frames leave the body at 1 degree; key and button commands change
        // nothing until a frame runs, but click middle zeroes the turn at once.
        Scene scene = Run("speed 0.5", "frames 2");
        Func<string, float> turnAfter = command =>
        {
            Assert.Null(scene.Command(command));
            Quaternion rotation = scene.rotation.body.transform.rotation;
            return Degrees(rotation.y, rotation.w);
        };
        // Per frame: right held takes 0.5 off, the left button adds 1.5, space alone resets to 0,
        // nothing held adds 0.5.
        Assert.Equal(1, turnAfter("key right"), 3);
        Assert.Equal(0.5f, turnAfter("frames 1"), 3);
        Assert.Equal(0.5f, turnAfter("key none"), 3);
        Assert.Equal(0.5f, turnAfter("down left"), 3);
        Assert.Equal(2, turnAfter("frames 1"), 3);
        Assert.Equal(2, turnAfter("up left"), 3);
        Assert.Equal(2, turnAfter("key space"), 3);
        Assert.Equal(0, turnAfter("frames 1"), 3);
        Assert.Equal(0, turnAfter("key none"), 3);
        Assert.Equal(0.5f, turnAfter("frames 1"), 3);
        Assert.Equal(0, turnAfter("click middle"), 3);
    }

    [Theory]
    [InlineData("down right", "key left", -1)]
    [InlineData("down left", "key space", 1)]
    public void RightBeatsLeftAndSpaceResetsOnlyWhenNothingTurns(string first, string second, float degrees)
    {
        // With no speed command, right button plus left key gives -1 in one frame, and left button
        // plus space gives +1, so space does not reset then.
        Quaternion rotation = Run(first, second, "frames 1").rotation.body.transform.rotation;
        Assert.Equal(degrees, Degrees(rotation.y, rotation.w), 3);
    }

    [Fact]
    public void TheParticlesTurnTenDegreesAboutEachAxisAFrame()
    {
        // The scene's first frame: 10 degrees about z, then x, then y.
        Quaternion rotation = Run().particles.particles.transform.rotation;
        // With s = sin 5° and c = cos 5°, the three turns compose to x = sc(c + s) ≈ 0.09406, y =
        // z = sc(c − s) ≈ 0.07893 and w = c³ + s³ ≈ 0.98929.
        Assert.Equal(new[] { 0.09406f, 0.07893f, 0.07893f, 0.98929f }, new[] { rotation.x, rotation.y, rotation.z, rotation.w }, (a, b) => MathF.Abs(a - b) < 1e-4f);
    }

    [Fact]
    public void QuitTellsTheHostToStop()
    {
        bool quit = false;
        Action stop = () => quit = true;
        // Application.quitting is static, so the handler is removed to keep it out of later tests.
        Application.quitting += stop;
        Run("quit");
        Application.quitting -= stop;
        Assert.True(quit);
    }

    [Fact]
    public void AnUnknownCommandChangesNothing()
    {
        Scene scene = Run("setup Anahata", "frames 1");
        string before = scene.State();
        // Heart is not a centre name, so the command is refused and State stays the same.
        Assert.NotNull(scene.Command("setup Heart"));
        Assert.Equal(before, scene.State());
    }
}
