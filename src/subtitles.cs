/*
 * Shows a voice-over's subtitle lines one at a time in a single UI Text, and lets a button toggle
 * whether they are visible. Each public coroutine is one scene's script: it waits a fixed number
 * of seconds, replaces the text with the next line, and ends by writing an empty string. The
 * trigger manager starts these coroutines by name and so decides which scene plays, while
 * SwitchSubs only shows or hides subsBox. The coroutines write the text whether or not subsBox is
 * active, so turning subtitles on mid-scene shows the current line rather than restarting the
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no list of lines; each scene's text and timing live in its own coroutine, so a new scene
/// needs a new coroutine and a StartCoroutine call with the same name string. Two coroutines
/// started close together both write the same Text, and the most recent write wins until the next
/// wait ends; the only guard against that is the caller's audio check.
/// </summary>
public class subtitles : MonoBehaviour
{
    /// <summary>
    /// Must carry the Text component itself, because every line is written through
    /// subsBox.GetComponent&lt;Text&gt;(); if the Text sat only on a child, that call would return
    /// null and the first write would throw.
    /// </summary>
    public GameObject subsBox;
    /// <summary>
    /// Start hides subsBox without touching this flag, so the first SwitchSubs call shows the box
    /// only when the flag starts out false.
    /// </summary>
    public bool subsOn;

    /// <summary>
    /// The toggle button; its own GameObject needs a Text component, which SwitchSubs rewrites to
    /// name the action the next press will take.
    /// </summary>
    public GameObject buttonSubs;
    // Start is called before the first frame update
    void Start()
    {
        // Subtitles start hidden, but coroutines still update the text underneath, so the box
        // holds the latest line when it is shown.
        subsBox.SetActive(false);
    }


    /// <summary>
    /// Each call flips subsOn, shows or hides subsBox to match, and relabels the button with the
    /// opposite action. Example: with subsOn false, one call activates subsBox, sets subsOn true
    /// and sets the label to the turn-off text; a second call undoes all three.
    /// </summary>
    public void SwitchSubs()
    {
        // The else-if covers the only other bool value, so every call takes exactly one branch.
        if (subsOn == false)
        {
            subsBox.SetActive(true);
            subsOn = true;
            buttonSubs.GetComponent<Text>().text = ("turn subtitles off");
        }
        else if (subsOn == true)
        {
            subsBox.SetActive(false);
            subsOn = false;
            buttonSubs.GetComponent<Text>().text = ("turn subtitles on");
        }
    }

    /// <summary>
    /// The opening scene, started from the trigger manager's Start together with the first clip.
    /// Each wait is how long the line set before it stays up. Here that is a 0.5 s lead-in, then
    /// lines held 2, 4.5, 3.5, 8 and 4 s, for 22.5 s in all before the text clears. During the
    /// lead-in the Text keeps whatever it held in the scene.
    /// </summary>
    public IEnumerator SubtitlesBeginning()
    {
        // WaitForSeconds counts scaled game time, so a Time.timeScale of 0 freezes the subtitles
        // while an AudioSource keeps playing.
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("Dear Sara,");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("It’s been a while. I thought you might like to know what’s been going on.");
        
        yield return new WaitForSeconds(4.5f);
        subsBox.GetComponent<Text>().text = ("Summer’s just around the corner and I’m facing a busy work season.");
        
        yield return new WaitForSeconds(3.5f);
        subsBox.GetComponent<Text>().text = ("Miraculously, there’s a whole weekend that I didn’t get booked. It coincides right with the end of school, so I’m taking Jacob to Disney World.");
        
        yield return new WaitForSeconds(8f);
        subsBox.GetComponent<Text>().text = ("You would have loved how his face lit up when I told him.");
        
        yield return new WaitForSeconds(4f);
        // Clearing to an empty string leaves the box blank, not hidden, until the next scene
        // writes to it, so subsBox visibility stays solely under SwitchSubs.
        subsBox.GetComponent<Text>().text = ("");
    }

   
    /// <summary>
    /// Runs when the first beat trigger fires: a 0.5 s lead-in, then four lines held 6, 5, 4 and 4
    /// s, clearing after 19.5 s. Nothing here reads the clip's length, so text and audio stay in
    /// step only through these literal numbers.
    /// </summary>
    public IEnumerator SubtitlesBeat1()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("Sometimes I wonder if I’m neurotic, sending Sandwich off to deliver letters without knowing if they’ll ever reach you.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("Oh yeah, I named the pigeon, finally. Or rather, Jacob named her.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("Sandwich, after her favorite food.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I almost didn’t let that be her name, but I’ve grown to like it.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Started by the Park trigger, an alternative to the first beat. Three lines are held 6, 7 and
    /// 6 s after the 0.5 s lead-in, so the text clears 19.5 s in.
    /// </summary>
    public IEnumerator SubtitlesPark()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("I took him to the park the other day in “preparation,” and I explained how roller coasters are basically giant slides.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("He asked if Disney World had swing sets too. I fall in love with him more every day.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("He named the pigeon, you know. Sandwich, after her favorite food.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// The post office scene, the other alternative in the first group: lines held 2, 9, 5 and 6 s,
    /// clearing at 22.5 s. Its last line repeats a fact also told in the first beat and the park
    /// scene, so whichever of the three a player hears carries it.
    /// </summary>
    public IEnumerator SubtitlesPostOffice()
    {
        yield return new WaitForSeconds(0.5f);
        subsBox.GetComponent<Text>().text = ("I hope this letter finds you.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("I thought this archaic way of delivering letters would have more of a chance of reaching you, but, well, I think it might be making me more neurotic.");
        
        yield return new WaitForSeconds(9f);
        subsBox.GetComponent<Text>().text = ("The days in between sending off Sandwich and her return are agonizing.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("Oh yeah, Jacob named the pigeon. Sandwich, after her favorite food.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Second beat: a 0.5 s lead-in, then five lines held 2, 8, 4, 6 and 3 s, 23.5 s in all.
    /// </summary>
    public IEnumerator SubtitlesBeat2()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("Springfield is the same as always.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("The stop sign at Maple and Main hasn’t been replaced and that old warehouse behind Jenny’s is still vacant. It’s been years.");

        yield return new WaitForSeconds(8f);
        subsBox.GetComponent<Text>().text = ("Sometimes it feels like time just… doesn’t pass.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I know it does, you’re gone and I miss you less every day.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("But this little city, well, she doesn’t change.");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Hospital scene, an alternative to the second beat. The longest hold is 10 s, on the fourth
    /// line, and the text clears at 28.5 s.
    /// </summary>
    public IEnumerator SubtitlesHospital()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("Jacob asked me to tell the story of when we picked him up from the hospital again.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I told him about our tiny apartment, and how hard I had to convince you to move to a bigger place when he came along.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("You were so damn stubborn.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("Do you remember telling me that a child raised in the city would be humbler than a child raised in the suburbs? I laughed so hard.");

        yield return new WaitForSeconds(10f);
        subsBox.GetComponent<Text>().text = ("You were wrong, by the way. Jacob is the humblest kid I know.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// City sign scene: lines held 3, 7, 7, 3 and 4 s after the lead-in, clearing at 24.5 s.
    /// </summary>
    public IEnumerator SubtitlesCitySign()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("Do you remember the day we decided to move here?");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("The day you convinced me to pack my shit and leave my tiny house in the burbs to move into a tinier apartment in the city?");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("We could hardly fit my couch up the stairs and once we got it in the apartment it was so comically oversized!");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("If I hadn’t loved you so much…");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("Well, you knew how much I had to have loved you to give up my house.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("");

    }


    /// <summary>
    /// Third beat, with eight lines. Holds of 2, 9, 2, 4, 6, 4, 4 and 6 s plus the 0.5 s lead-in
    /// give 37.5 s before the clear.
    /// </summary>
    public IEnumerator SubtitlesBeat3()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("I never got to live in the suburbs with you.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("It was my biggest dream, but you left, moved out before I could convince you that Jacob deserved to have a house and a backyard.");

        yield return new WaitForSeconds(9f);
        subsBox.GetComponent<Text>().text = ("That I did, too.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("We could’ve had a dog, and two cars, and a full kitchen!");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Imagine having an actual dishwasher. Never hearing me complain about hand washing dishes ever again!");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("Having a guest room so our friends wouldn’t have to sleep out on the couch!");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("A play room, just for Jacob…");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Well, I guess it doesn’t matter now. We could’ve had so much more.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("");
    }


    /// <summary>
    /// Apartment scene: six lines held 7, 11, 5, 7, 8 and 5 s, so the text clears 43.5 s after the
    /// coroutine starts.
    /// </summary>
    public IEnumerator SubtitlesApartment()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("Our apartment. Four thirteen north Maple Avenue, unit 5S. No elevator.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("I told you you’d hate walking five flights of stairs every day. You insisted you wouldn’t, but day two or three, I think? You begged me to carry you up the stairs.");

        yield return new WaitForSeconds(11f);
        subsBox.GetComponent<Text>().text = ("I did it, too, do you remember? Especially when you were sick or drunk.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("And then you tried to carry me up one flight and gave me that horrible bruise on my head when you dropped me.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("I tried to be mad at you for that, but you were so worried you had given me a concussion that I ended up consoling you.");

        yield return new WaitForSeconds(8f);
        subsBox.GetComponent<Text>().text = ("I think you stayed up all night that night watching me to make sure I didn’t die in my sleep.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Train station scene, with the same total as the apartment scene: eight lines held 5, 5, 7,
    /// 4, 7, 5, 6 and 4 s give 43.5 s with the lead-in.
    /// </summary>
    public IEnumerator SubtitlesTrainStation()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("Do you remember when we thought it was a good idea to take the train on vacation instead of flying?");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("I thought it’d be an adventure to get to see the whole country as we traveled.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("You warned me that I might get motion sick, but I told you I’d take Dramamine and besides, trains are different than cars.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("And then you were the one who got sick. Remember?");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Two whole days of you puking on and off and me trying my best to comfort you while still enjoying the ride.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("I still have those dumb Katie’s Crab Café tourist shirts we bought on that trip.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("Jacob sometimes wears them as pajamas and asks me to tell him the “puke story.”");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("He and I are going to take that trip one day.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Fourth beat: eight lines held 3, 4, 5, 3, 7, 9, 5 and 5 s, clearing at 41.5 s.
    /// </summary>
    public IEnumerator SubtitlesBeat4()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("Is it inappropriate to fill you in on my dating life?");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("Well, I’m seeing someone… sort of.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("She was a bridesmaid at a wedding I organized, believe it or not. That’s how I met her.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("She adores Jacob.");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("I haven’t seen much of her, though, because she’s busy and I’m busy and I’m scared.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("I’ve told her about you though. She says you sounded like an incredible wife… and an incredibly frustrating wife. I laughed at that.");

        yield return new WaitForSeconds(9f);
        subsBox.GetComponent<Text>().text = ("She’s right, you know. You were an incredible wife.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("I loved you so much and I wish I had known how to love you better.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");
    }



    /// <summary>
    /// Church scene: seven lines held 5, 8, 3, 6, 5, 4 and 5 s, clearing at 36.5 s.
    /// </summary>
    public IEnumerator SubtitlesChurch()
    {
        yield return new WaitForSeconds(.5f);

        subsBox.GetComponent<Text>().text = ("I took Jacob to the Unitarian Universalist Church on Thomas Street today.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("It’s the one you would always mock for its “performative allyship” because it had that dumb huge rainbow flag out front.");

        yield return new WaitForSeconds(8f);
        subsBox.GetComponent<Text>().text = ("I think you’d be happy to know it’s not performative or allyship.");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("The pastor herself has a wife, and a significant portion of the congregation is queer.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("I met another single parent there with a kid around Jacob’s age, and I think they’d get along.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("Don’t worry, I’m not about to start believing in God or anything.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I just want to expose Jacob to things in this world that other people find important.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");

    }


    /// <summary>
    /// Dive bar scene: eight lines, the last held only 2 s, for 40.5 s in all.
    /// </summary>
    public IEnumerator SubtitlesDiveBar()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("I found the photo strip of us when we first met. Kirby’s Tavern on Central.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("You were so cocky that night. I almost slapped you when you asked to buy me a drink.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("But you had that dumb, playful glint in your eye, and your stupid crooked grin was irresistible.");

        yield return new WaitForSeconds(8f);
        subsBox.GetComponent<Text>().text = ("I took the bait and you bought me a whiskey on the rocks. Such a dumb choice! I hate whiskey!");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("I drank it though.");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("I went back there on our anniversary this year, the way we used to.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("I bought myself the vodka cranberry you should have bought me the night we met.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("It tasted like shit.");

        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("");
    }


    /// <summary>
    /// Unlike the other scenes, this one clears once mid-scene. The text goes blank at 19.5 s,
    /// stays empty for 2 s, shows one last line at 21.5 s, and clears again at 26.5 s.
    /// </summary>
    public IEnumerator SubtitlesFlyingAway()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("I don’t know if this letter will ever reach you. I don’t know if any of the letters I’ve sent have reached you…");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("Sandwich always comes back empty-handed.");
        
        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I’m sorry, is what I should say.");
        
        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I’m sorry, I’m sorry, I’m sorry.");
        
        yield return new WaitForSeconds(5f);
        // This blank is part of the scene, not its end; the coroutine keeps running to show the
        // final line.
        subsBox.GetComponent<Text>().text = ("");
        
        yield return new WaitForSeconds(2f);
        subsBox.GetComponent<Text>().text = ("I miss you.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");

    }

    /// <summary>
    /// One hold here is 3.5 s, so the total is 42 s: 0.5 + 7 + 10 + 6 + 4 + 3.5 + 6 + 5.
    /// </summary>
    public IEnumerator SubtitlesToGraveyard()
    {

        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("I’m writing… well… I’m writing to say how much I miss you, I guess.");

        yield return new WaitForSeconds(7f);
        subsBox.GetComponent<Text>().text = ("Things are hard, and there have been so many times when I want to reach for my phone and call you, invite you back home, and stay in your arms forever.");

        yield return new WaitForSeconds(10f);
        subsBox.GetComponent<Text>().text = ("I’m sorry for being so sentimental. Some days go by without me thinking about you at all.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("But other days, like today…");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("My mind can't stop.");

        yield return new WaitForSeconds(3.5f);
        subsBox.GetComponent<Text>().text = ("I wonder if we were wrong, if I made a mistake in driving you away.");

        yield return new WaitForSeconds(6f);
        subsBox.GetComponent<Text>().text = ("I don’t know. I try not to regret it.");

        yield return new WaitForSeconds(5f);
        subsBox.GetComponent<Text>().text = ("");
    }

    /// <summary>
    /// Final scene: seven lines, the last a sign-off held 3 s, then the clear at 26.5 s. Nothing in
    /// this class starts another coroutine afterwards.
    /// </summary>
    public IEnumerator SubtitlesGraveyard()
    {
        yield return new WaitForSeconds(.5f);
        subsBox.GetComponent<Text>().text = ("I’ll come visit you some day, I promise.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Jacob keeps asking and I can’t put him off for too much longer.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I just… needed some time.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Needed a lot of time.");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("I hope this letter finds you.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("I will always love you and remember you fondly.");

        yield return new WaitForSeconds(4f);
        subsBox.GetComponent<Text>().text = ("Nina");

        yield return new WaitForSeconds(3f);
        subsBox.GetComponent<Text>().text = ("");
    }
}
