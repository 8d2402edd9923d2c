/*
 * Plays the story's narration clips as the object carrying this script enters tagged trigger
 * volumes, and starts the matching subtitle coroutine on subs by its method name. Each tag has its
 * own branch, and a branch runs only when AudioCheck finds no layer-9 AudioSource playing, so a
 * new clip cannot start over one already sounding. Most branches then deactivate the rival
 * choice's trigger objects in the same group. A beat trigger switches off its two location
 * triggers, and either location switches off the beat, while the two locations leave each other
 * active.
 */
using UnityEngine;

public class triggerAudioManager : MonoBehaviour
{
    //subs
    public GameObject subtitleManager;
    /// <summary>
    /// Hosts every subtitle coroutine. The calls pass method names as strings, so renaming a
    /// coroutine in subtitles needs the matching string changed here, or the call finds nothing to
    /// start.
    /// </summary>
    public subtitles subs;

    //triggers
    public GameObject triggerBeat1;
    public GameObject triggerPark;
    public GameObject triggerPostOffice;
    public GameObject triggerBeat2;
    public GameObject triggerApartment;
    public GameObject triggerCitySign;
    public GameObject triggerBeat3;
    public GameObject triggerDive;
    public GameObject triggerHospital;
    public GameObject triggerBeat4;
    public GameObject triggerTrain;
    public GameObject triggerChurch;
    public GameObject triggerToGraveyard;
    public GameObject triggerAway;
    public GameObject triggerGraveyard;

    /// <summary>
    /// Each AudioSource pairs with one trigger tag and one subtitle coroutine in OnTriggerEnter.
    /// The sound comes from the AudioSource and the text follows its own timing.
    /// </summary>
    public AudioSource theBeginning;
    public AudioSource Beat1;
    public AudioSource Park;
    public AudioSource PostOffice;
    public AudioSource Beat2;
    public AudioSource Apartment;
    public AudioSource CitySign;
    public AudioSource Beat3;
    public AudioSource Dive;
    public AudioSource Hospital;
    public AudioSource Beat4;
    public AudioSource Train;
    public AudioSource Church;
    public AudioSource ToGraveyard;
    public AudioSource Away;
    public AudioSource Graveyard;
    
    //AudioSource check
    AudioSource[] audioSources;
    /// <summary>
    /// Declared as a field, not a local, so it keeps its value between AudioCheck calls; when no
    /// layer-9 source is found, the previous result comes back.
    /// </summary>
    private bool audioPlaying;

    void Start() 
    {
       //auto-play audio 1 when game starts
        theBeginning.Play();
        // Started unconditionally, at the same moment as the first clip; no audio check runs at
        // startup.
        subs.StartCoroutine("SubtitlesBeginning");
    }
    
    // Update is called once per frame
        void Update() 
    {
        
    }

    /// <summary>
    /// Unity sends this event only with a Collider on this object and a Rigidbody on one side. The
    /// entered trigger is not switched off, so passing through it again after its clip ends plays
    /// the scene again.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {

        //First Beat = 1
        if (coll.tag == "Beat1" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesBeat1");
            Beat1.Play();
            Debug.Log("Beat 1 played!");

            triggerPark.SetActive(false);
            triggerPostOffice.SetActive(false);
        }

            
        if (coll.tag == "Park" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesPark");
            Park.Play();
            triggerBeat1.SetActive(false);
            Debug.Log("Park played!");
        }
        if (coll.tag == "PostOffice" && false == AudioCheck())
        {
            subs.StartCoroutine("SubtitlesPostOffice");
            PostOffice.Play();
            triggerBeat1.SetActive(false);
            Debug.Log("Post Office played!");
        }
//Second Beat = 2
        if (coll.tag == "Beat2" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesBeat2");
            Beat2.Play();
            Debug.Log("Beat2 played!");
            triggerHospital.SetActive(false);
            triggerCitySign.SetActive(false);
        }
            
        if (coll.tag == "Hospital" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesHospital");
            Hospital.Play();
            triggerBeat2.SetActive(false);
            Debug.Log("Hospital played!");
        }
        if (coll.tag == "CitySign" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesCitySign");
            CitySign.Play();
            triggerBeat2.SetActive(false);
            Debug.Log("CitySign played!");
        }

//Third Beat = 3
        if (coll.tag == "Beat3" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesBeat3");
            Beat3.Play();
            triggerTrain.SetActive(false);
            triggerApartment.SetActive(false);
            Debug.Log("Beat3 played!");

        }

            
        if (coll.tag == "Train" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesTrainStation");
            Train.Play();
            triggerBeat3.SetActive(false);
            Debug.Log("Train played!");
        }
        if (coll.tag == "Apartment" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesApartment");
            Apartment.Play();
            triggerBeat3.SetActive(false);
            Debug.Log("Apartment played!");
        }

            
//Fourth Beat = 4
        if (coll.tag == "Beat4" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesBeat4");
            Beat4.Play();
            triggerDive.SetActive(false);
            triggerChurch.SetActive(false);
            Debug.Log("Beat4 played!");
        }
            
        if (coll.tag == "Church" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesChurch");
            Church.Play();
            triggerBeat4.SetActive(false);
            Debug.Log("Church played!");
        }
        if (coll.tag == "Dive" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesDiveBar");
            Dive.Play();
            triggerBeat4.SetActive(false);
            Debug.Log("Dive played!");
        }

//letters instead of Sandwich
        if (coll.tag == "ToGraveyard" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesToGraveyard");
            ToGraveyard.Play();
            triggerAway.SetActive(false);
            Debug.Log("ToGraveyard played!");
        }
            
        if (coll.tag == "Away" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesFlyingAway");
            Away.Play();
            triggerToGraveyard.SetActive(false);
            // Away closes both other triggers of the last group, whereas ToGraveyard closes only
            // Away and leaves Graveyard reachable; Graveyard itself closes nothing.
            triggerGraveyard.SetActive(false);
            Debug.Log("Away played!");
        }
            
        if (coll.tag == "Graveyard" && false == AudioCheck()) 
        {
            subs.StartCoroutine("SubtitlesGraveyard");
            Graveyard.Play();
            Debug.Log("Graveyard played!");
        }      
    }
//AudioSource check so only one plays at a time
    bool AudioCheck()
    {
        //check if any objects inside the 'Audio' layer are playing sound
        foreach (AudioSource audioS in FindObjectsOfType<AudioSource>()) 
        {
 
            // Sources on other layers are skipped entirely and never change the flag.
            // FindObjectsOfType leaves out objects on inactive GameObjects and runs again on every
            // call.
            if (audioS.gameObject.layer == 9) 
            {
                if (audioS.isPlaying)
                {
                    // Breaking at the first playing source keeps a later silent one from resetting
                    // the flag. Example: with A playing and B silent, the loop stops at A with
                    // true. In the reverse order, B sets false, then A sets true and breaks.
                    audioPlaying = true;
                    Debug.Log("is playing");
                    break;
                }
                else 
                {
                    audioPlaying = false;
                }
 
            }
 
        }
 
        //Make sure to only return true if the above for-loop found one
        //object on the 'Audio' layer actively playing audio
        if (true == audioPlaying) 
        {
            return true;
        }

        return false;
    }
}
