/*
 * Drives the game's scripts through the scenes built by the test harness, with one fact per
 * behaviour: menu loading, pigeon steering and turn animations, the narrated letter and subtitles,
 * the guiding arrow, both endings, pause, audio sliders, camera, ray naming and ambient effects.
 * Every test begins with scenes.Start, either directly or through Fly. It then moves time on with
 * scenes.Wait, sets input with Host.SetAxis or Host.Press, and reads state back. Objects are
 * looked up by their scene names, so renaming an object in the scenes breaks these lookups.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job, through the scenes as the example builds them. The engine's state is static, so
// the tests stay in this one class, which xunit runs one test at a time.
public class jobs
{
    /// <summary>
    /// Finds a scene object by name through Host.Find and returns its component of type T, so names
    /// such as "SceneManager" or "Subtitles" are object names and not type names.
    /// </summary>
    static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Starts the game and plays from the menu into the flight, whose scripts have then started.
    /// </summary>
    static Transform Fly()
    {
        scenes.Start();
        Get<sceneManager>("SceneManager").Play();
        // One second covers the fade, which the menu test shows switching scenes between 0.96 and
        // 1.00 seconds after Play.
        scenes.Wait(1);
        return Host.Find("Pigeon").transform;
    }

    [Fact]
    public void MenuPlayFadesOutAndLoadsTheFlightAndQuitEndsTheRun()
    {
        scenes.Start();
        Get<sceneManager>("SceneManager").Play();
        // Play sets the fade-out and crossfade flags and shows the loading text at once, before
        // any time passes.
        Assert.True(Get<Animator>("Music").GetBool("FadeOut"));
        Assert.True(Get<Animator>("Crossfade").GetBool("Start"));
        Assert.True(Host.Find("LoadingText").activeSelf);
        // The scene index is still 0 at 0.96 s and is 1 by 1.00 s, so the load lands within the
        // last 0.04 s of that first second.
        scenes.Wait(0.96f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        scenes.Wait(0.04f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Get<sceneManager>("SceneManager").Quit();
        Assert.True(Host.quit);
    }

    [Fact]
    public void SteeringMovesThePigeonOutToMaxDistanceAndTheCentreLinePullsItBack()
    {
        Transform pigeon = Fly();
        pigeonMove move = pigeon.GetComponent<pigeonMove>();
        Vector3 start = pigeon.position;
        Host.SetAxis("Horizontal", 1);
        scenes.Wait(1);
        // 4 units a second outward from the frame after the input, less the pull of 0.2 toward the
        // centre line.
        Assert.Equal(3.72f, pigeon.position.x, 1);
        // After one second z has grown by exactly flySpeed, so flySpeed is forward units per
        // second.
        Assert.Equal(start.z + move.flySpeed, pigeon.position.z, 2);
        // Fourteen more seconds of full right input is enough to reach the edge. The loop then
        // samples 50 frames of 0.02 s, recording whether pigeonTooFar was ever set and the largest
        // x.
        scenes.Wait(14);
        bool tooFar = false;
        float farthest = 0;
        for (int frame = 0; frame < 50; frame++)
        {
            scenes.Wait(0.02f);
            tooFar |= move.pigeonTooFar;
            farthest = Math.Max(farthest, pigeon.position.x);
        }
        Assert.True(tooFar);
        // x never goes past 50.1, so the outward drift is held at 50.
        Assert.InRange(farthest, 50, 50.1f);
        // Beyond maxDistance, steering back toward the centre line brings the pigeon back in.
        pigeon.position = new Vector3(55, 10, pigeon.position.z);
        // Two seconds of left input from x 55 brings the pigeon back to between 45 and 48 and
        // clears the too-far flag.
        Host.SetAxis("Horizontal", -1);
        scenes.Wait(2);
        Assert.InRange(pigeon.position.x, 45, 48);
        Assert.False(move.pigeonTooFar);
        Host.SetAxis("Horizontal", 0);
        scenes.Wait(0.04f);
        // x is read after a short settling wait. Over the next 5 s with no input it falls by 1
        // unit, which is the centre pull of 0.2 per second times 5.
        float x = pigeon.position.x;
        scenes.Wait(5);
        Assert.False(move.pigeonTooFar);
        Assert.Equal(x - 1, pigeon.position.x, 1);
    }

    [Fact]
    public void SteeringRightTurnsThePigeonRightAndSteeringBackTurnsItRightToLeft()
    {
        Transform pigeon = Fly();
        Animator animator = pigeon.GetComponent<Animator>();
        Host.SetAxis("Horizontal", 1);
        scenes.Wait(0.5f);
        // Half a second of right input sets isTurningR and clears idle. Reversing for 0.1 s then
        // switches to isTurningRtoL and clears isTurningR.
        Assert.True(animator.GetBool("isTurningR"));
        Assert.False(animator.GetBool("idle"));
        Host.SetAxis("Horizontal", -1);
        scenes.Wait(0.1f);
        Assert.True(animator.GetBool("isTurningRtoL"));
        Assert.False(animator.GetBool("isTurningR"));
    }

    [Fact]
    public void TheLetterIsReadWithSubtitlesOneClipAtATimeAndEachChoiceClosesItsRivals()
    {
        Transform pigeon = Fly();
        Text box = Get<Text>("SubsBox");
        Assert.True(Get<AudioSource>("theBeginningVoice").isPlaying);
        // The first subtitle line appears between 0.48 and 0.50 s into the opening voice, and the
        // box is empty before that.
        scenes.Wait(0.48f);
        Assert.Equal("", box.text);
        scenes.Wait(0.02f);
        Assert.Equal("Dear Sara,", box.text);

        // The pigeon enters the first beat while the opening voice is still playing. Beat1Voice
        // does not start and Park stays open, so a trigger reached during a playing clip is passed
        // over.
        pigeon.position = new Vector3(0, 10, 56);
        scenes.Wait(2);
        Assert.False(Get<AudioSource>("Beat1Voice").isPlaying);
        Assert.True(Host.Find("Park").activeSelf);

        // Once the opening voice has ended, entering the same trigger plays Beat1 with its
        // subtitle and deactivates both Park and PostOffice.
        scenes.Wait(21);
        Assert.False(Get<AudioSource>("theBeginningVoice").isPlaying);
        pigeon.position = new Vector3(0, 10, 56);
        scenes.Wait(2);
        Assert.True(Get<AudioSource>("Beat1Voice").isPlaying);
        Assert.StartsWith("Sometimes I wonder", box.text);
        Assert.False(Host.Find("Park").activeSelf);
        Assert.False(Host.Find("PostOffice").activeSelf);

        // A closed place plays nothing when flown into.
        scenes.Wait(20);
        pigeon.position = new Vector3(-30, 10, 56);
        scenes.Wait(2);
        Assert.False(Get<AudioSource>("ParkVoice").isPlaying);

        // The hospital trigger plays its voice, closes Beat2 and opens CitySign.
        pigeon.position = new Vector3(30, 10, 506);
        scenes.Wait(2);
        Assert.True(Get<AudioSource>("HospitalVoice").isPlaying);
        Assert.False(Host.Find("Beat2").activeSelf);
        Assert.True(Host.Find("CitySign").activeSelf);
    }

    [Fact]
    public void SwitchSubsShowsAndHidesTheBoxAndRelabelsTheButton()
    {
        Fly();
        subtitles subs = Get<subtitles>("Subtitles");
        // The box starts hidden. Each SwitchSubs call flips it and sets the button label to the
        // opposite action.
        Assert.False(subs.subsBox.activeSelf);
        subs.SwitchSubs();
        Assert.True(subs.subsBox.activeSelf);
        Assert.Equal("turn subtitles off", Get<Text>("ButtonSubs").text);
        subs.SwitchSubs();
        Assert.False(subs.subsBox.activeSelf);
        Assert.Equal("turn subtitles on", Get<Text>("ButtonSubs").text);
    }

    /// <summary>
    /// Gets the heading from pigeon to landmark as atan2 of the x and z differences, in degrees, so
    /// a landmark straight ahead on +z gives 0 and one on +x gives 90. Adding 360 and taking the
    /// remainder turns a heading such as -90 into 270, to match localEulerAngles.y, which Unity
    /// reports in 0..360.
    /// </summary>
    static void AssertArrowPointsAt(string landmark, Transform pigeon)
    {
        GameObject arrow = Host.Find("Arrow");
        Vector3 target = Host.Find(landmark).transform.position;
        float angle = Mathf.Atan2(target.x - pigeon.position.x, target.z - pigeon.position.z) * Mathf.Rad2Deg;
        Assert.True(arrow.activeSelf);
        Assert.Equal((angle + 360) % 360, arrow.transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void TheArrowGuidesToALandmarkInReachOnItsSideOnly()
    {
        Transform pigeon = Fly();
        // A light right input keeps x between 1 and 10 while passing within 40 units of Park. The
        // letter test reaches Park at x -30, so the pigeon is on the other side and the arrow
        // stays off.
        Host.SetAxis("Horizontal", 0.1f);
        scenes.Wait(25);
        Assert.InRange(pigeon.position.x, 1, 10);
        Assert.InRange(Vector3.Distance(pigeon.position, Host.Find("Park").transform.position), 0, 40);
        Assert.False(Host.Find("Arrow").activeSelf);

        // Fly restarts the run. Five seconds of left input and eight straight put the pigeon on
        // the Park side, where the arrow points at Park.
        pigeon = Fly();
        Host.SetAxis("Horizontal", -1);
        scenes.Wait(5);
        Host.SetAxis("Horizontal", 0);
        scenes.Wait(8);
        AssertArrowPointsAt("Park", pigeon);
        // Once the pigeon is past z 60 and the Park is behind it, the arrow hides again.
        scenes.Wait(18);
        Assert.True(pigeon.position.z > 60);
        Assert.False(Host.Find("Arrow").activeSelf);

        // Placed at x -20 and z 395, the arrow turns to Dive.
        pigeon.position = new Vector3(-20, 10, 395);
        scenes.Wait(0.1f);
        AssertArrowPointsAt("Dive", pigeon);
    }

    [Fact]
    public void TheGraveyardEndingLandsThePigeonAtTheGravestoneAndRollsTheCreditsIntoTheMenu()
    {
        Transform pigeon = Fly();
        pigeonMove move = pigeon.GetComponent<pigeonMove>();
        Animator animator = pigeon.GetComponent<Animator>();
        scenes.Wait(23);
        // The pigeon is placed left of the centre line at z 776, which hits the graveyard trigger,
        // plays its voice and closes Away.
        pigeon.position = new Vector3(-5, 10, 776);
        scenes.Wait(1);
        Assert.True(move.toGraveyardCollided);
        Assert.True(Get<AudioSource>("ToGraveyardVoice").isPlaying);
        Assert.False(Host.Find("Away").activeSelf);
        // Left of the centre line the pigeon turns right, toward it.
        Assert.True(animator.GetBool("isTurningLtoR"));
        Assert.False(animator.GetBool("isTurningRtoL"));

        // The loop waits up to 5000 frames, 100 s, for the graveyard collision, so the test does
        // not depend on the exact flight time.
        for (int frame = 0; frame < 5000 && !move.graveyardCollided; frame++)
        {
            scenes.Wait(0.02f);
        }
        Assert.True(move.graveyardCollided);
        // Within 29.9 s of that collision the pigeon sits within 0.05 of the gravestone, is landed
        // and the letter is hidden. The credits follow within the next 0.2 s.
        scenes.Wait(29.9f);
        Assert.True(Vector3.Distance(pigeon.position, Host.Find("Gravestone").transform.position) < 0.05f);
        Assert.True(animator.GetBool("pigeonLand"));
        Assert.False(Host.Find("Letter").activeSelf);
        Assert.False(Host.Find("Credits").activeSelf);
        scenes.Wait(0.2f);
        Assert.True(Host.Find("Credits").activeSelf);
        string[] cards = { "Credits1", "Credits2", "Credits3", "Credits4" };
        // Each card is the only card shown during its own 5-second slot.
        for (int card = 0; card < cards.Length; card++)
        {
            Assert.True(Host.Find(cards[card]).activeSelf);
            Assert.All(cards, other => Assert.Equal(other == cards[card], Host.Find(other).activeSelf));
            scenes.Wait(5);
        }
        // About 15 s after the last card the run returns from scene 1 to the menu, scene 0.
        scenes.Wait(14.8f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        scenes.Wait(0.2f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FlyingAwaySendsThePigeonOutwardAndClosesTheGraveyard()
    {
        Transform pigeon = Fly();
        scenes.Wait(23);
        // Placed right of the centre line at z 776, the pigeon hits Away, which closes both
        // graveyard triggers.
        pigeon.position = new Vector3(25, 10, 776);
        scenes.Wait(1);
        Assert.True(pigeon.GetComponent<pigeonMove>().awayCollided);
        Assert.False(Host.Find("ToGraveyard").activeSelf);
        Assert.False(Host.Find("Graveyard").activeSelf);
        Vector3 before = pigeon.position;
        scenes.Wait(2);
        // Afterwards it moves 1 unit in x and 2 units in z per second, so 2 and 4 over the
        // 2-second wait.
        Assert.Equal(before.x + 2, pigeon.position.x, 1);
        Assert.Equal(before.z + 4, pigeon.position.z, 1);
    }

    [Fact]
    public void PauseWorksInTheFlightOnlyAndTheMenusRestartOrLeaveIt()
    {
        scenes.Start();
        // Pause in the menu scene changes neither the time scale nor the pause menu.
        Host.Press("Pause");
        scenes.Wait(0.02f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Host.Find("PauseMenu").activeSelf);

        Transform pigeon = Fly();
        // In the flight, Pause stops time, freezes the pigeon, shows the pause menu and cursor,
        // and pauses audio. A second press undoes all of these.
        Host.Press("Pause");
        scenes.Wait(0.02f);
        Vector3 paused = pigeon.position;
        scenes.Wait(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(paused, pigeon.position);
        Assert.True(Host.Find("PauseMenu").activeSelf);
        Assert.True(Cursor.visible);
        Assert.True(AudioListener.pause);
        Host.Press("Pause");
        scenes.Wait(0.02f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Host.Find("PauseMenu").activeSelf);
        Assert.False(Cursor.visible);
        Assert.False(AudioListener.pause);

        scenes.Wait(1);
        // RestartGame reloads the flight with the pigeon back at z 0, and MainMenu loads scene 0.
        Get<sceneManager>("SceneManager").RestartGame();
        scenes.Wait(0.02f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Host.Find("Pigeon").transform.position.z);
        Get<sceneManager>("SceneManager").MainMenu();
        scenes.Wait(0.02f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheSlidersSetTheMixersInDecibels()
    {
        scenes.Start();
        audioManager audio = Get<audioManager>("AudioManager");
        // A slider value of 1 gives 0 dB and 0.1 gives -20 dB, which matches 20 × log10 of the
        // value.
        audio.SetLevelBG(1);
        audio.SetLevelVO(0.1f);
        Assert.True(audio.bgMixer.GetFloat("bgVol", out float bg));
        Assert.True(audio.voMixer.GetFloat("voVol", out float vo));
        Assert.Equal(0, bg, 3);
        Assert.Equal(-20, vo, 3);
    }

    [Fact]
    public void TheCameraFollowsThePigeonAndMouseLookSettlesAtItsClamps()
    {
        Transform pigeon = Fly();
        // Setting flySpeed to 0 holds the pigeon still, so the camera offset of 8 up and 2.5 back
        // can be checked exactly.
        pigeon.GetComponent<pigeonMove>().flySpeed = 0;
        Transform view = Host.Find("Camera").transform;
        Host.SetAxis("Mouse Y", 1);
        Host.SetAxis("Mouse X", -1);
        scenes.Wait(10);
        Assert.True(Vector3.Distance(view.position, new Vector3(pigeon.position.x, pigeon.position.y + 8, pigeon.position.z - 2.5f)) < 0.01f);
        // Looking up and to the left, the view stays at -50 and -60 degrees, read back in 0..360.
        for (int frame = 0; frame < 10; frame++)
        {
            scenes.Wait(0.02f);
            Assert.Equal(310, view.eulerAngles.x, 1);
            Assert.Equal(300, view.eulerAngles.y, 1);
        }
    }

    [Fact]
    public void TheCameraNamesTheTriggerStraightAhead()
    {
        Fly();
        // After one frame the camera's ray names Beat1 both in the shared selectedObject and in
        // this camera's internalObject.
        scenes.Wait(0.02f);
        Assert.Equal("Beat1", castingToObject.selectedObject);
        Assert.Equal("Beat1", Get<castingToObject>("Camera").internalObject);
    }

    [Fact]
    public void TheCloudDriftsTheLightsPulseAndTheSignFlashes()
    {
        Fly();
        Transform cloud = Host.Find("Cloud").transform;
        float z = cloud.position.z;
        scenes.Wait(1);
        // The expected 2.5 is 50 steps of 0.05, one per 0.02-second frame of the one-second wait.
        Assert.Equal(z + 50 * 0.05f, cloud.position.z, 2);
        // Time is now 2.02 s, a whole period of 2 s and a frame: the pulses are at their peak.
        Assert.Equal(2, Get<Light>("Lamp").intensity, 2);
        Assert.Equal(1, Get<Renderer>("Glow").material.GetColor("_EmissionColor").r, 2);
        // One second later, half a period on, the lamp is at 0 and the glow's blue channel is at
        // 0.
        scenes.Wait(1);
        Assert.Equal(0, Get<Light>("Lamp").intensity, 2);
        Assert.Equal(0, Get<Renderer>("Glow").material.GetColor("_EmissionColor").b, 2);

        // One step of 0.02 a wait of 0.1 s and a frame: ten steps in 1.2 s, whatever the frame rate.
        Material sign = Get<Renderer>("Sign").material;
        float alpha = sign.color.a;
        scenes.Wait(1.2f);
        Assert.Equal(alpha - 0.02f * 10, sign.color.a, 2);
        // Over 600 frames, 12 s, the alpha bottoms out between 0.17 and 0.2, and after reaching
        // that low it climbs back to at least 0.99.
        float lowest = 1;
        bool risen = false;
        for (int frame = 0; frame < 600; frame++)
        {
            scenes.Wait(0.02f);
            lowest = Math.Min(lowest, sign.color.a);
            risen |= lowest <= 0.2f && sign.color.a >= 0.99f;
        }
        Assert.InRange(lowest, 0.17f, 0.2f);
        Assert.True(risen);
    }
}
