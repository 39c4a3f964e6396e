/*
 * Drives an interactive scene from two sliders, arrow keys and on-screen buttons. The body spins
 * every frame by the body slider's value, and keys or held buttons nudge or reset it. The
 * translate slider's normalized value controls several things: which of the tetrahedron and cone
 * is shown and how fast it spins, three light intensities, a material brightening and three dust
 * particle systems. Its raw value sets GroupTetra's local z. Each SetUp method picks one of seven
 * configurations by placing and scaling GroupTetra, setting the slider range and raising exactly
 * one flag, and Update, PlayDust, StopDust and TranslateTetra branch on that flag. Until a SetUp
 * call runs, GroupTetra stays at its parking spot (0, -10, 0) and the translate slider stays
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotation : MonoBehaviour
{
    /// <summary>
    /// Turned about Y every frame by sld_body and by keys or held buttons, and restored to
    /// initRotBody by Space or the middle button.
    /// </summary>
    public GameObject body;

    /// <summary>
    /// Start parks this at (0, -10, 0), and Update treats that exact position as meaning no
    /// configuration has been chosen yet.
    /// </summary>
    public GameObject GroupTetra;
    public GameObject Tetrahedron;
    public GameObject Cone;
    public int speedX;
    public int speedY;
    public int speedZ;
    /// <summary>
    /// Its normalizedValue (0 at minValue, 1 at maxValue) selects the shape state, light intensity,
    /// brightening and dust, while its raw value becomes GroupTetra's local z.
    /// </summary>
    public Slider sld_Translate;
    /// <summary>
    /// Its value is added to body's Y rotation every frame, in degrees per frame.
    /// </summary>
    public Slider sld_body;
    /// <summary>
    /// Cached in Start, then written back every frame by Update so a shown shape always returns to
    /// its starting spot after the other one is pushed out to z 1000.
    /// </summary>
    Vector3 posCone;
    Vector3 posTetra;
    public Light l_GpTetra1;
    public Light l_GpTetra2;
    public Light l_GpTetra3;

    /// <summary>
    /// Chooses what Update shows: the tetrahedron alone, both shapes, or the cone alone. St_Tetra
    /// starts at Tetra, the enum's default value, until TranslateTetra assigns it.
    /// </summary>
    enum StateTetra { Tetra, TetCon, Cone };
    StateTetra St_Tetra;

    /// <summary>
    /// One material per configuration, and Update brightens only the one whose flag is set.
    /// </summary>
    public Material AnahataMat;
    public Material SahasraraMat;
    public Material AjnaMat;
    public Material VishudhaMat;
    public Material ManipuraMat;
    public Material SvadhistanaMat;
    public Material MuladharaMat;

    /// <summary>
    /// Three systems per configuration, always started or stopped as a group of three by PlayDust
    /// and StopDust.
    /// </summary>
    public ParticleSystem sahasrara_dust1;
    public ParticleSystem sahasrara_dust2;
    public ParticleSystem sahasrara_dust3;

    public ParticleSystem ajna_dust1;
    public ParticleSystem ajna_dust2;
    public ParticleSystem ajna_dust3;

    public ParticleSystem vishudha_dust1;
    public ParticleSystem vishudha_dust2;
    public ParticleSystem vishudha_dust3;

    public ParticleSystem anahata_dust1;
    public ParticleSystem anahata_dust2;
    public ParticleSystem anahata_dust3;

    public ParticleSystem manipura_dust1;
    public ParticleSystem manipura_dust2;
    public ParticleSystem manipura_dust3;


    public ParticleSystem svadhistana_dust1;
    public ParticleSystem svadhistana_dust2;
    public ParticleSystem svadhistana_dust3;
    public ParticleSystem muladhara_dust1;
    public ParticleSystem muladhara_dust2;
    public ParticleSystem muladhara_dust3;

    /// <summary>
    /// Before any SetUp call all seven are false, so the brightening, dust and stepped-y branches
    /// do nothing. After any SetUp call exactly one is true.
    /// </summary>
    bool AnahataSetUp;
    bool AjnaSetUp;
    bool SahasraraSetUp;
    bool VishudhaSetUp;
    bool ManipuraSetUp;
    bool SvadhistanaSetUp;
    bool MuladharaSetUp;

    /// <summary>
    /// Each is true from a pointer-down to the matching pointer-up on its button, and Update reads
    /// them as if the arrow key were held.
    /// </summary>
    bool isBtnDroit;
    bool isBtnGauche;
    bool isBtnMilieu;

    /// <summary>
    /// Baseline y for the stepped offsets in TranslateTetra. It is 0 from Start and is captured
    /// only by SetUpSahasrara and SetUpMuladhara, which are also the only configurations whose
    /// branches read it.
    /// </summary>
    float posYGrouptetra;
    Quaternion initRotBody;

    // Use this for initialization
    void Start()
    {
        // Captured before any frame moves the shapes, because Update keeps restoring these exact
        // positions.
        posCone = Cone.transform.localPosition;
        posTetra = Tetrahedron.transform.localPosition;

        // Stops all 21 dust systems so that none play until PlayDust runs for a selected
        // configuration.
        anahata_dust1.Stop();
        anahata_dust2.Stop();
        anahata_dust3.Stop();
        manipura_dust1.Stop();
        manipura_dust2.Stop();
        manipura_dust3.Stop();
        svadhistana_dust1.Stop();
        svadhistana_dust2.Stop();
        svadhistana_dust3.Stop();
        muladhara_dust1.Stop();
        muladhara_dust2.Stop();
        muladhara_dust3.Stop();
        vishudha_dust1.Stop();
        vishudha_dust2.Stop();
        vishudha_dust3.Stop();
        ajna_dust1.Stop();
        ajna_dust2.Stop();
        ajna_dust3.Stop();
        sahasrara_dust1.Stop();
        sahasrara_dust2.Stop();
        sahasrara_dust3.Stop();

        // This value must match the comparison in Update exactly, or the translate slider would be
        // enabled before a configuration is chosen.
        GroupTetra.transform.localPosition = new Vector3(0, -10, 0);
        posYGrouptetra = 0;
        initRotBody = body.transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        // The rate is not scaled by Time.deltaTime, so the turn per second rises with the frame
        // rate. A slider value of 2 turns the body 2 degrees every frame.
        body.transform.Rotate(new Vector3(0, 1 * sld_body.value, 0));

        // Right takes precedence over left, and Space resets only when neither is held. Each adds
        // or removes 1 degree per frame on top of the slider spin.
        if (Input.GetKey(KeyCode.RightArrow) || isBtnDroit == true)
        {
            body.transform.Rotate(new Vector3(0, -1, 0));
        }
        else if (Input.GetKey(KeyCode.LeftArrow) || isBtnGauche == true)
        {
            body.transform.Rotate(new Vector3(0, 1, 0));
        }
        else if (Input.GetKey(KeyCode.Space))
        {
            body.transform.rotation = initRotBody;
        }

        // The slider stays disabled while GroupTetra sits at Start's parking position. Every SetUp
        // method moves it away from that spot, which enables the slider.
        if (GroupTetra.transform.localPosition == new Vector3(0, -10, 0))
        {
            sld_Translate.enabled = false;
        }
        else
        {
            sld_Translate.enabled = true;
        }

        if (St_Tetra == StateTetra.Tetra)
        {
            // Hides the cone by sending it to z 1000 at the tetrahedron's x and y. Both positions
            // are rewritten every frame, so the state alone decides what is visible.
            Cone.transform.localPosition = new Vector3(Tetrahedron.transform.localPosition.x, Tetrahedron.transform.localPosition.y, 1000);
            Tetrahedron.transform.localPosition = posTetra;
            // Spins at 50 × normalizedValue degrees per frame. Because this state means
            // normalizedValue is below 0.5, the rate peaks just under 25.
            Tetrahedron.transform.Rotate(new Vector3(0, 0, 50* sld_Translate.normalizedValue));
        }
        else if (St_Tetra == StateTetra.TetCon)
        {
            // Both shapes sit at their cached spots. The cone turns a fixed 5 degrees per frame,
            // and the tetrahedron turns 25 up to 37.5 degrees across this state's range.
            Cone.transform.localPosition = posCone;
            Tetrahedron.transform.localPosition = posTetra;
            Cone.transform.Rotate(new Vector3(0, 0, 5));
            Tetrahedron.transform.Rotate(new Vector3(0, 0, 50 * sld_Translate.normalizedValue));
        }
        else if (St_Tetra == StateTetra.Cone)
        {
            // The mirror of the Tetra state: the tetrahedron is pushed out to z 1000 and only the
            // cone spins.
            Tetrahedron.transform.localPosition = new Vector3(Tetrahedron.transform.localPosition.x, Tetrahedron.transform.localPosition.y, 1000);
            Cone.transform.localPosition = posCone;
            Cone.transform.Rotate(new Vector3(0, 0, 5));
        }

        // Above the midpoint, the active configuration's material gains 0.001 on every channel
        // each frame, and this adds up for as long as the slider stays there. For example, 500
        // frames add 0.5.
        if (sld_Translate.normalizedValue > 0.5)
        {
            // Only the first flag found true is used. Since SetUp methods leave exactly one flag
            // set, the order of these checks does not change the result.
            if (AnahataSetUp == true)
            {
                AnahataMat.color = ChangeBrightness(AnahataMat.color,0.001f);
            }
            else if (SahasraraSetUp == true)
            {
                SahasraraMat.color = ChangeBrightness(SahasraraMat.color, 0.001f);
            }
            else if (AjnaSetUp == true)
            {
                AjnaMat.color = ChangeBrightness(AjnaMat.color, 0.001f);

            }
            else if (VishudhaSetUp == true)
            {
                VishudhaMat.color = ChangeBrightness(VishudhaMat.color, 0.001f);

            }
            else if (ManipuraSetUp == true)
            {
                ManipuraMat.color = ChangeBrightness(ManipuraMat.color, 0.001f);

            }
            else if (SvadhistanaSetUp == true)
            {
                SvadhistanaMat.color = ChangeBrightness(SvadhistanaMat.color, 0.001f);
            }
            else if (MuladharaSetUp == true)
            {
                MuladharaMat.color = ChangeBrightness(MuladharaMat.color, 0.001f);
            }
        }

        // Dust is checked every frame against 0.7. Moving the slider back below that point stops
        // the active configuration's systems on the next frame.
        if(sld_Translate.normalizedValue>0.7)
        {
            PlayDust();
        }
        else
        {
            StopDust();
        }
    }

    /// <summary>
    /// Starts only the active configuration's three systems. The order of checks differs from
    /// Update, but with exactly one flag set the same configuration is chosen.
    /// </summary>
    void PlayDust()
    {
        if (AnahataSetUp == true)
        {
            anahata_dust1.Play();
            anahata_dust2.Play();
            anahata_dust3.Play();
        }
        else if (ManipuraSetUp == true)
        {
            manipura_dust1.Play();
            manipura_dust2.Play();
            manipura_dust3.Play();
        }
        else if (SvadhistanaSetUp == true)
        {
            svadhistana_dust1.Play();
            svadhistana_dust2.Play();
            svadhistana_dust3.Play();
        }
        else if (MuladharaSetUp == true)
        {
            muladhara_dust1.Play();
            muladhara_dust2.Play();
            muladhara_dust3.Play();
        }
        else if (VishudhaSetUp == true)
        {
            vishudha_dust1.Play();
            vishudha_dust2.Play();
            vishudha_dust3.Play();
        }
        else if (AjnaSetUp == true)
        {
            ajna_dust1.Play();
            ajna_dust2.Play();
            ajna_dust3.Play();
        }
        else if (SahasraraSetUp == true)
        {
            sahasrara_dust1.Play();
            sahasrara_dust2.Play();
            sahasrara_dust3.Play();
        }
    }

    /// <summary>
    /// Stops only the active configuration's three systems. Each SetUp method calls this before
    /// changing the flags, so it stops the configuration being left rather than the new one.
    /// </summary>
    void StopDust()
    {
        if (AnahataSetUp == true)
        {
            anahata_dust1.Stop();
            anahata_dust2.Stop();
            anahata_dust3.Stop();
        }
        else if (ManipuraSetUp == true)
        {
            manipura_dust1.Stop();
            manipura_dust2.Stop();
            manipura_dust3.Stop();
        }
        else if (SvadhistanaSetUp == true)
        {
            svadhistana_dust1.Stop();
            svadhistana_dust2.Stop();
            svadhistana_dust3.Stop();
        }
        else if (MuladharaSetUp == true)
        {
            muladhara_dust1.Stop();
            muladhara_dust2.Stop();
            muladhara_dust3.Stop();
        }
        else if (VishudhaSetUp == true)
        {
            vishudha_dust1.Stop();
            vishudha_dust2.Stop();
            vishudha_dust3.Stop();
        }
        else if (AjnaSetUp == true)
        {
            ajna_dust1.Stop();
            ajna_dust2.Stop();
            ajna_dust3.Stop();
        }
        else if (SahasraraSetUp == true)
        {
            sahasrara_dust1.Stop();
            sahasrara_dust2.Stop();
            sahasrara_dust3.Stop();
        }
    }

    /// <summary>
    /// Recomputes light intensity, shape state and GroupTetra's pose from the translate slider.
    /// Update only reads St_Tetra, so the shapes switch only after this runs.
    /// </summary>
    public void TranslateTetra()
    {
        // normalizedValue runs from 0 to 1, so each light's intensity runs from 0 to 2. For
        // example, 0.6 gives 1.2.
        l_GpTetra1.intensity = sld_Translate.normalizedValue * 2;
        l_GpTetra2.intensity = sld_Translate.normalizedValue * 2;
        l_GpTetra3.intensity = sld_Translate.normalizedValue * 2;

        // Splits the range into [0, 0.5) for Tetra, [0.5, 0.75) for TetCon and [0.75, 1] for Cone.
        // For example, 0.6 selects TetCon.
        if (sld_Translate.normalizedValue < 0.5)
        {
            St_Tetra = StateTetra.Tetra;

        }
        else if (sld_Translate.normalizedValue >= 0.5 && sld_Translate.normalizedValue < 0.75)
        {
            St_Tetra = StateTetra.TetCon;
        }
        else if (sld_Translate.normalizedValue >= 0.75)
        {
            St_Tetra = StateTetra.Cone;
        }

        if(MuladharaSetUp== true)
        {
            // Builds the rotation straight from its components, with x = normalizedValue and w =
            // 1, so the tilt about local x grows with the slider. Sahasrara uses -normalizedValue
            // to tilt the other way.
            GroupTetra.transform.localRotation = new Quaternion(sld_Translate.normalizedValue, 0, 0, 1);

            // Each 0.05-wide band lowers y below the baseline by a fixed step. Steps grow by
            // 0.0001 up to 0.5 and faster after that, reaching 0.023. Example: with range -0.05 to
            // -0.002, a value of -0.026 gives normalizedValue 0.5, so y = -0.059 - 0.0019 =
            // -0.0609 and z = -0.026.
            if (sld_Translate.normalizedValue >= 0 && sld_Translate.normalizedValue <0.05f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra, sld_Translate.value);
            }
            else if(sld_Translate.normalizedValue >= 0.05f && sld_Translate.normalizedValue < 0.1f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.001f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.1f && sld_Translate.normalizedValue < 0.15f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0011f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.15f && sld_Translate.normalizedValue < 0.2f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0012f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.2f && sld_Translate.normalizedValue < 0.25f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0013f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.25f && sld_Translate.normalizedValue < 0.3f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0014f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.3f && sld_Translate.normalizedValue < 0.35f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0015f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.35f && sld_Translate.normalizedValue < 0.4f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0016f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.4f && sld_Translate.normalizedValue < 0.45f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0017f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.45f && sld_Translate.normalizedValue < 0.5f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0018f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.5f && sld_Translate.normalizedValue <= 0.55f)
            {
                // The upper bound here is inclusive, so exactly 0.55 matches this band first and
                // takes the 0.0019 step instead of 0.002.
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.0019f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.55f && sld_Translate.normalizedValue < 0.6f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.002f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.6f && sld_Translate.normalizedValue < 0.65f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.003f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.65f && sld_Translate.normalizedValue < 0.7f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.004f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.7f && sld_Translate.normalizedValue < 0.75f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.005f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.75f && sld_Translate.normalizedValue < 0.8f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.007f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.8f && sld_Translate.normalizedValue < 0.85f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.009f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.85f && sld_Translate.normalizedValue < 0.9f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.012f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.9f && sld_Translate.normalizedValue < 0.95f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.017f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.95f && sld_Translate.normalizedValue <=1f)
            {
                // Includes 1, so the slider's maximum gets the largest drop of 0.023.
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra - 0.023f, sld_Translate.value);
            }
        }
        else if (SahasraraSetUp == true)
        {
            // Raises y above the baseline instead of lowering it, with a largest step of 0.017.
            // Example: with range -0.05 to -0.002 at maxValue, normalizedValue is 1, so y = 0.007
            // + 0.017 = 0.024.
            GroupTetra.transform.localRotation = new Quaternion(-sld_Translate.normalizedValue, 0, 0, 1);

            if (sld_Translate.normalizedValue >= 0 && sld_Translate.normalizedValue < 0.05f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.05f && sld_Translate.normalizedValue < 0.1f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.001f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.1f && sld_Translate.normalizedValue < 0.15f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0011f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.15f && sld_Translate.normalizedValue < 0.2f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0012f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.2f && sld_Translate.normalizedValue < 0.25f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0013f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.25f && sld_Translate.normalizedValue < 0.3f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0014f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.3f && sld_Translate.normalizedValue < 0.35f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0015f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.35f && sld_Translate.normalizedValue < 0.4f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0016f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.4f && sld_Translate.normalizedValue < 0.45f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0017f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.45f && sld_Translate.normalizedValue < 0.5f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0018f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.5f && sld_Translate.normalizedValue <= 0.55f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.0019f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.55f && sld_Translate.normalizedValue < 0.6f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.002f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.6f && sld_Translate.normalizedValue < 0.65f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.003f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.65f && sld_Translate.normalizedValue < 0.7f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.004f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.7f && sld_Translate.normalizedValue < 0.75f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.005f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.75f && sld_Translate.normalizedValue < 0.8f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.007f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.8f && sld_Translate.normalizedValue < 0.85f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.009f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.85f && sld_Translate.normalizedValue < 0.9f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.012f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.9f && sld_Translate.normalizedValue < 0.95f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.015f, sld_Translate.value);
            }
            else if (sld_Translate.normalizedValue >= 0.95f && sld_Translate.normalizedValue <= 1f)
            {
                GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, posYGrouptetra + 0.017f, sld_Translate.value);
            }
        }
        else
        {
            // For the other five configurations, and before any SetUp call, only z follows the
            // slider. x and y keep whatever was last assigned to them.
            GroupTetra.transform.localPosition = new Vector3(GroupTetra.transform.localPosition.x, GroupTetra.transform.localPosition.y, sld_Translate.value);
        }

    }

    /// <summary>
    /// The pointer handlers only set or clear flags. Update turns them into rotation, so the body
    /// keeps turning for as long as the button is held.
    /// </summary>
    public void onPointerDownRightBtn()
    {
        isBtnDroit = true;
    }

    public void onPointerUpRightBtn()
    {
        isBtnDroit = false;
    }

    public void onPointerDownLeftBtn()
    {
        isBtnGauche = true;
    }
    public void onPointerUpLeftBtn()
    {
        isBtnGauche = false;
    }

    /// <summary>
    /// Resets at once, just like Space in Update.
    /// </summary>
    public void onPointerClickMiddleBtn()
    {
        body.transform.rotation = initRotBody;
    }

    /// <summary>
    /// Adds factor to r, g, b and alpha alike and caps each sum at 255. Example: (0.5, 0.5, 0.5, 1)
    /// with factor 0.001 returns (0.501, 0.501, 0.501, 1.001).
    /// </summary>
    public static Color ChangeBrightness(Color color, float factor)
    {
        float red = color.r + factor > 255f ? 255 : (color.r + factor);
        float green = color.g + factor > 255f ? 255 : (color.g + factor);
        float blue = color.b + factor > 255f ? 255 : (color.b + factor);

        float alpha = color.a + factor > 255f ? 255: (color.a + factor);

        return new Color(red, green, blue, alpha);
    }

    /// <summary>
    /// Every SetUp method follows the same order: return the slider to its current minimum, stop
    /// the old configuration's dust, place and scale GroupTetra, set the new slider range, then
    /// raise one flag.
    /// </summary>
    public void SetUpAnahata()
    {
        // Runs before the range changes, so it uses the previous configuration's minimum.
        sld_Translate.value = sld_Translate.minValue;
        // Must run while the previous flag is still set, otherwise that configuration's dust would
        // keep playing.
        StopDust();
        // The z of -0.05 equals the new minValue, so the group's depth agrees with the slider at
        // its minimum. Moving away from the parking spot also enables the slider.
        GroupTetra.transform.localPosition = new Vector3(0.002f, -0.024f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.012f, 0.012f, 0.012f);
        // Sets the span used for normalization. For example, a value of -0.019 in the range -0.05
        // to 0.012 gives normalizedValue 0.5.
        sld_Translate.maxValue = 0.012f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = true;
        AjnaSetUp = false;
        SahasraraSetUp = false;
        VishudhaSetUp = false;
        ManipuraSetUp = false;
        SvadhistanaSetUp = false;
        MuladharaSetUp = false;

    }

    /// <summary>
    /// Same sequence as SetUpAnahata, with a smaller scale, a higher y and a maximum of 0.009.
    /// </summary>
    public void SetUpAjna()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, 0.016f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
        sld_Translate.maxValue = 0.009f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = true;
        SahasraraSetUp = false;
        VishudhaSetUp = false;
        ManipuraSetUp = false;
        SvadhistanaSetUp = false;
        MuladharaSetUp = false;
    }

    /// <summary>
    /// Same sequence, and it also records the baseline that the upward y steps in TranslateTetra
    /// build on.
    /// </summary>
    public void SetUpSahasrara()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, 0.007f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
        // A maximum of -0.002 leaves a span of 0.048 that the stepped y table is spread across.
        sld_Translate.maxValue = -0.002f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = false;
        SahasraraSetUp = true;
        VishudhaSetUp = false;
        ManipuraSetUp = false;
        SvadhistanaSetUp = false;
        MuladharaSetUp = false;

        // Read after the position is assigned, so the baseline is 0.007.
        posYGrouptetra = GroupTetra.transform.localPosition.y;
    }

    /// <summary>
    /// Same sequence with the smallest scale, 0.005, and a maximum of 0.0037.
    /// </summary>
    public void SetUpVishudha()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, -0.0046f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        sld_Translate.maxValue = 0.0037f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = false;
        SahasraraSetUp = false;
        VishudhaSetUp = true;
        ManipuraSetUp = false;
        SvadhistanaSetUp = false;
        MuladharaSetUp = false;
    }
    /// <summary>
    /// Same sequence, with y at -0.046 and a maximum of 0.0055.
    /// </summary>
    public void SetUpManipura()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, -0.046f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);


        sld_Translate.maxValue = 0.0055f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = false;
        SahasraraSetUp = false;
        VishudhaSetUp = false;
        ManipuraSetUp = true;
        SvadhistanaSetUp = false;
        MuladharaSetUp = false;
    }
    /// <summary>
    /// Same sequence as SetUpManipura, but lower at y -0.062.
    /// </summary>
    public void SetUpSvadhistana()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, -0.062f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
        sld_Translate.maxValue = 0.0055f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = false;
        SahasraraSetUp = false;
        VishudhaSetUp = false;
        ManipuraSetUp = false;
        SvadhistanaSetUp = true;
        MuladharaSetUp = false;
    }
    /// <summary>
    /// Same sequence, and it also records the baseline that the downward y steps in TranslateTetra
    /// subtract from.
    /// </summary>
    public void SetUpMuladhara()
    {
        sld_Translate.value = sld_Translate.minValue;
        StopDust();
        GroupTetra.transform.localPosition = new Vector3(0.002f, -0.059f, -0.05f);
        GroupTetra.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
        sld_Translate.maxValue = -0.002f;
        sld_Translate.minValue = -0.05f;
        AnahataSetUp = false;
        AjnaSetUp = false;
        SahasraraSetUp = false;
        VishudhaSetUp = false;
        ManipuraSetUp = false;
        SvadhistanaSetUp = false;
        MuladharaSetUp = true;

        // Read after positioning, so the baseline is -0.059.
        posYGrouptetra = GroupTetra.transform.localPosition.y;
    }

    /// <summary>
    /// Has no effect when running inside the Unity editor.
    /// </summary>
    public void QuitApp()
    {
        Application.Quit();
    }
}
