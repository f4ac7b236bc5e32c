/*
 * Keeps a signal level from 0 to 100 that rises while the player stands in a trigger tagged with
 * signalTag and falls otherwise, and shows it as one to four bar objects coloured by band.
 * FixedUpdate changes the level by a fixed amount per physics step, and Update redraws the bars,
 * repeats a warning sound while low and plays a one-time sound on reaching full bars.
 */
using UnityEngine;

public class SignalController : MonoBehaviour
{
    public GameObject[] signalPoints;
    public Material HighSignalMaterial;
    public Material MediumSignalMaterial;
    public Material LowSignalMaterial;
    public RandomSoundPlayer lowSignalSound;
    public RandomSoundPlayer highSignalSound;
    public string signalTag ="signal";
    /// <summary>
    /// Set on every physics step spent inside a signal trigger and cleared on leaving it.
    /// </summary>
    bool playerHasSignal;
    public float signalLevel= 100;
    public float signalGainRate = 1f;
    public float signalLossRate = 1f;
    bool gameRunning;
    /// <summary>
    /// Latch so the full-signal sound plays once per rise to 75, armed again only after the level
    /// drops below 50.
    /// </summary>
    bool alreadyPlayedFull;
    // Start is called before the first frame update
    void Start()
    {
       foreach(GameObject signal in signalPoints)
        {
            signal.SetActive(false);
        }
    }

    public void StartGame()
    {
        gameRunning = true;
    }

    public void StopGame()
    {
        gameRunning = false;
    }

    public void Reset()
    {
        // The full-sound latch is left as it is, so its state carries into the next round.
        gameRunning = false;
        playerHasSignal = false;
        signalLevel = 100;
    }

    private void OnTriggerStay(Collider collider)

    {  
       if(collider.gameObject.tag == signalTag)
        {
            playerHasSignal = true;
        }

     

    }

    private void OnTriggerExit(Collider collider)

    {
        if (collider.gameObject.tag == signalTag)
        {
            playerHasSignal = false;
        }

    }

    void FixedUpdate()
    {
        if(gameRunning)
        {
             if (playerHasSignal && signalLevel < 100)
             {
               // Gains are added per step and then clamped: at 99.5 with a gain rate of 1 the
               // level reaches 100.5 and is cut to 100.
               signalLevel = signalLevel + signalGainRate;
              }
                else if (playerHasSignal)
                  {
                    signalLevel = 100;
                  }
                   else
                  {
                 signalLevel = signalLevel - signalLossRate;
                 }
            signalLevel = Mathf.Clamp(signalLevel, 0, 100);

        }
       
    }

    private void Update()
    {
        if(gameRunning)
        {
            if(signalLevel>=75)
            {
                SetColor(HighSignalMaterial);
                // signalPoints must hold at least four objects, since indices 0 to 3 are set
                // directly.
                signalPoints[0].SetActive(true);
                signalPoints[1].SetActive(true);
                signalPoints[2].SetActive(true);
                signalPoints[3].SetActive(true);
                if(!alreadyPlayedFull)
                {
                    if (highSignalSound != null)
                    {
                        // The full-signal sound waits until the low-signal source is silent, and
                        // the latch is set only when the sound actually starts.
                        if (!lowSignalSound.audioSource.isPlaying)
                        {
                            alreadyPlayedFull = true;
                            highSignalSound.PlaySound();
                        }
                    }
                    }
               
            }
            // The bands don't overlap and the level is clamped to 0–100, so exactly one of the
            // four blocks runs per frame.
            if (signalLevel >= 50 && signalLevel<75)
            {
                SetColor(HighSignalMaterial);
                signalPoints[0].SetActive(true);
                signalPoints[1].SetActive(true);
                signalPoints[2].SetActive(true);
                signalPoints[3].SetActive(false);
            }
            if(signalLevel >= 25 && signalLevel < 50)
            {
                SetColor(MediumSignalMaterial);
                signalPoints[0].SetActive(true);
                signalPoints[1].SetActive(true);
                signalPoints[2].SetActive(false);
                signalPoints[3].SetActive(false);
                alreadyPlayedFull = false;
               
            }
            if (signalLevel >= 0 && signalLevel < 25)
            {
                SetColor(LowSignalMaterial);
                signalPoints[0].SetActive(true);
                signalPoints[1].SetActive(false);
                signalPoints[2].SetActive(false);
                signalPoints[3].SetActive(false);
                alreadyPlayedFull= false;
                // While below 25 the warning replays whenever the previous one has finished.
                if (lowSignalSound!=null)
                {
                    if (!lowSignalSound.audioSource.isPlaying)
                    {
                        lowSignalSound.PlaySound();
                    }
                }
            }
        }
    }
    void SetColor(Material material)
    {

        // Every point gets the same material, including those hidden for the current band.
        foreach(GameObject signalpoint in signalPoints)
        {

            signalpoint.GetComponent<MeshRenderer>().material = material;

        }

    }
  


    
}
