/*
 * Each scene builder creates GameObjects through Make, whose constructor adds them straight into
 * the host's loaded scene. Start registers the builders by build index and asks for scene 0; the
 * host runs a builder at the end of the frame in which a load was requested, then starts its
 * scripts. Flight first calls Menus, so both scenes carry the same scene manager and audio
 * manager. It then wires the pigeon to its triggers, voices, guide arrow, camera and scenery. Wait
 * drives the frames that all of this runs in.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes from the scripts in src/, wired as the engine's scenes wire them:
/// build index 0 is the main menu, 1 the flight. Missing art and sound are blank placeholders.
/// </summary>
public static class scenes
{
    /// <summary>
    /// Registers both scenes with the engine and loads the menu, as the player does at start.
    /// </summary>
    public static void Start()
    {
        Host.Reset();
        // The lambda drops Menus' sceneManager result so it fits the Action that AddScene takes.
        Host.AddScene(0, () => Menus());
        Host.AddScene(1, Flight);
        // LoadScene only marks scene 0; the Frame call builds the menu and runs Start on its
        // scripts before the first command is read.
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>
    /// Runs that many seconds of frames; counted in frames, so it runs while paused too.
    /// </summary>
    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by 0.02, rounded half to even. For example, wait 1
        // runs 50 frames and wait 0.01 rounds 0.5 down to 0 frames. Each frame advances time by
        // 0.02 times timeScale, so at timeScale 0 frames still run while time stands still.
        for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime) && !Host.quit; frame++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// What both scenes hold: the scene manager with its menus and credits, and the volume mixers.
    /// </summary>
    static sceneManager Menus()
    {
        sceneManager manager = Make("SceneManager").AddComponent<sceneManager>();
        manager.crossfadeCanvas = Make("Crossfade");
        manager.crossfade = manager.crossfadeCanvas.AddComponent<Animator>();
        manager.musicAnim = Make("Music").AddComponent<Animator>();
        manager.crossfadeTime = 1;
        manager.text = Make("LoadingText");
        manager.pauseMenu = Make("PauseMenu");
        manager.credits = Make("Credits");
        manager.first = Make("Credits1");
        manager.second = Make("Credits2");
        manager.third = Make("Credits3");
        manager.fourth = Make("Credits4");

        audioManager audio = Make("AudioManager").AddComponent<audioManager>();
        audio.bgMixer = new AudioMixer();
        audio.voMixer = new AudioMixer();
        return manager;
    }

    static void Flight()
    {
        sceneManager manager = Menus();
        // The gravestone at z 910 is the pigeon's endPosition and lies beyond the last trigger at
        // z 900.
        GameObject gravestone = Make("Gravestone", 0, 0, 910);

        // Both the subtitle box and the button carry a Text; the button's label starts as "turn
        // subtitles on".
        subtitles subs = Make("Subtitles").AddComponent<subtitles>();
        subs.subsBox = Make("SubsBox");
        subs.subsBox.AddComponent<Text>();
        subs.buttonSubs = Make("ButtonSubs");
        subs.buttonSubs.AddComponent<Text>().text = "turn subtitles on";

        // The pigeon needs both the Rigidbody and a BoxCollider. Physics.Step moves only
        // rigidbodies and tests trigger overlap only for a body that has its own BoxCollider.
        GameObject pigeon = Make("Pigeon", 0, 10, 0);
        pigeon.AddComponent<Rigidbody>();
        pigeon.AddComponent<BoxCollider>();
        pigeonMove move = pigeon.AddComponent<pigeonMove>();
        move.pigeon = pigeon.transform;
        move.endPosition = gravestone.transform;
        move.sceneManager = manager;
        pigeon.AddComponent<Animator>();
        pigeonAnim anim = pigeon.AddComponent<pigeonAnim>();
        anim.pigeonMove = move;
        anim.letter = Make("Letter", 0, 10, 0);

        // This script sits on the pigeon because Physics.Step sends OnTriggerEnter only to scripts
        // on the moving body's object.
        triggerAudioManager voices = pigeon.AddComponent<triggerAudioManager>();
        voices.subs = subs;
        // Beat triggers lie on the centre line every 180 units of z, while the places alternate at
        // x -30 and 30 (Church breaks the pattern). With the pigeon's 1-unit box and a trigger 20
        // wide, x overlaps only while |dx| ≤ 10.5. A place at x 30 is therefore entered only
        // between x 19.5 and 40.5.
        voices.triggerBeat1 = Trigger("Beat1", 0, 10, 60);
        voices.triggerBeat2 = Trigger("Beat2", 0, 10, 240);
        voices.triggerBeat3 = Trigger("Beat3", 0, 10, 420);
        voices.triggerBeat4 = Trigger("Beat4", 0, 10, 600);
        voices.triggerPark = Trigger("Park", -30, 10, 60);
        voices.triggerPostOffice = Trigger("PostOffice", 30, 10, 150);
        voices.triggerApartment = Trigger("Apartment", -30, 10, 240);
        voices.triggerCitySign = Trigger("CitySign", 30, 10, 330);
        voices.triggerDive = Trigger("Dive", -30, 10, 420);
        voices.triggerHospital = Trigger("Hospital", 30, 10, 510);
        voices.triggerTrain = Trigger("Train", -30, 10, 600);
        voices.triggerChurch = Trigger("Church", -30, 10, 690);
        voices.triggerToGraveyard = Trigger("ToGraveyard", 0, 10, 780);
        voices.triggerAway = Trigger("Away", 30, 10, 780);
        // Graveyard sits at y 5 but still overlaps the pigeon at y 10, since the 40-tall boxes
        // allow |dy| up to 20.5.
        voices.triggerGraveyard = Trigger("Graveyard", 0, 5, 900);

        // Each clip is as long as its subtitle segment in subtitles.cs.
        voices.theBeginning = Voice("theBeginning", 22.5f);
        voices.Beat1 = Voice("Beat1", 19.5f);
        voices.Park = Voice("Park", 19.5f);
        voices.PostOffice = Voice("PostOffice", 22.5f);
        voices.Beat2 = Voice("Beat2", 23.5f);
        voices.Apartment = Voice("Apartment", 43.5f);
        voices.CitySign = Voice("CitySign", 24.5f);
        voices.Beat3 = Voice("Beat3", 37.5f);
        voices.Dive = Voice("Dive", 40.5f);
        voices.Hospital = Voice("Hospital", 28.5f);
        voices.Beat4 = Voice("Beat4", 41.5f);
        voices.Train = Voice("Train", 43.5f);
        voices.Church = Voice("Church", 36.5f);
        voices.ToGraveyard = Voice("ToGraveyard", 42f);
        voices.Away = Voice("Away", 26.5f);
        voices.Graveyard = Voice("Graveyard", 26.5f);

        // The arrow is shared by triggerManager and indicatorScript, both on the Guide object.
        triggerManager guides = Make("Guide").AddComponent<triggerManager>();
        guides.arrow = Make("Arrow");
        // Only the eight side-place triggers are given to the guide; beats, Away, ToGraveyard and
        // Graveyard are not.
        guides.parkTrigger = voices.triggerPark.transform;
        guides.postOfficeTrigger = voices.triggerPostOffice.transform;
        guides.apartmentTrigger = voices.triggerApartment.transform;
        guides.citySignTrigger = voices.triggerCitySign.transform;
        guides.diveTrigger = voices.triggerDive.transform;
        guides.hospitalTrigger = voices.triggerHospital.transform;
        guides.trainTrigger = voices.triggerTrain.transform;
        guides.churchTrigger = voices.triggerChurch.transform;
        guides.player = pigeon.transform;
        indicatorScript indicator = guides.gameObject.AddComponent<indicatorScript>();
        indicator.arrow = guides.arrow;
        indicator.player = pigeon.transform;
        indicator.triggerManager = guides;

        // The camera starts 10 above and 10 behind the pigeon's starting point.
        GameObject view = Make("Camera", 0, 20, -10);
        view.AddComponent<playerCamera>().player = pigeon.transform;
        cameraPivot pivot = view.AddComponent<cameraPivot>();
        pivot.rotationSpeed = 2;
        pivot.lerpSpeed = 0.1f;
        view.AddComponent<castingToObject>();

        Make("Cloud", -40, 40, 100).AddComponent<cloudMove>().cloudSpeed = 0.05f;
        Make("Lamp", 20, 5, 100).AddComponent<lightPulser>().duration = 2;
        GameObject glow = Make("Glow", -20, 5, 100);
        glow.AddComponent<Renderer>();
        glow.AddComponent<emissionPulser>().duration = 2;
        GameObject sign = Make("Sign", 20, 5, 200);
        sign.AddComponent<Renderer>();
        objectFlash flash = sign.AddComponent<objectFlash>();
        flash.selectedObject = sign;
        flash.redCol = 1;
        flash.greenCol = 1;
        flash.transparent = 1;
        flash.transpAmt = 0.02f;
        flash.waitForSecs = 0.1f;
        flash.transpHigh = 1;
        flash.transpLow = 0.2f;
    }

    /// <summary>
    /// Creating the GameObject is what adds it to the scene being built; position defaults to the
    /// origin.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static GameObject Trigger(string tag, float x, float y, float z)
    {
        GameObject trigger = Make(tag, x, y, z);
        // The tag is set to the name so scripts can tell triggers apart by the entered collider's
        // tag.
        trigger.tag = tag;
        BoxCollider box = trigger.AddComponent<BoxCollider>();
        // Each trigger is 20 wide, 40 tall and 4 deep.
        box.size = new Vector3(20, 40, 4);
        box.isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// A narrated clip on layer 9, where triggerAudioManager looks for one that plays.
    /// </summary>
    static AudioSource Voice(string name, float seconds)
    {
        GameObject voice = Make(name + "Voice");
        voice.layer = 9;
        AudioSource source = voice.AddComponent<AudioSource>();
        // Samples are seconds times 1000 at 1000 Hz, so clip length equals seconds. For example,
        // 22.5 gives 22500 samples and a 22.5 s clip.
        source.clip = AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
        return source;
    }
}
