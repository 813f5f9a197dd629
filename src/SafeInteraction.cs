/*
 * Lets the player type a code into the safe's on-screen display, and on a match opens the safe and
 * sets gm.hasGun. Update first runs text entry while acceptingCode is set, then a click chain:
 * step 0 opens the view and starts entry, step 1 checks the code, step 2 hands out the pistol and
 * step 3 closes. After a successful opening, the close step swaps this object for safeEmpty, so
 * the sequence runs once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SafeInteraction : MonoBehaviour
{
    public Sprite[] objectImage;
    [TextArea]
    public string desc;
    public bool safeOpened;
    public bool acceptingCode;
    public AudioClip[] buttonPress;
    public AudioClip safeOpen;
    public AudioClip pistolPickup;
    public GameObject safeEmpty;
    public GameObject safeRendered;
    /// <summary>
    /// Shows the ENTER CODE placeholder until the first key press. The same text is the input
    /// buffer, capped at 4 characters.
    /// </summary>
    public Text safeCodeText;

    GameManager gm;
    int currentStep;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        if(acceptingCode)
        {
            if(Input.anyKeyDown)
            {
                int pressSoundSelector = Random.Range(0, buttonPress.Length);
                GetComponent<AudioSource>().PlayOneShot(buttonPress[pressSoundSelector]);
                if(safeCodeText.text == "ENTER CODE")
                {
                    // The first key press clears the placeholder, so typed characters replace it
                    // instead of being appended to it.
                    safeCodeText.text = "";
                }
            }
            
            // Backspace and appending are exclusive within a frame. Backspace characters are
            // stripped from inputString, so they never land in the text.
            if(Input.GetKeyDown(KeyCode.Backspace) && safeCodeText.text.Length > 0)
            {
                safeCodeText.text = safeCodeText.text.Substring(0, safeCodeText.text.Length - 1);
            }
            else if(safeCodeText.text.Length < 4)
            {
                safeCodeText.text += Input.inputString.Replace("\b", "");
            }
        }
        else if(!acceptingCode && safeCodeText.text != "ENTER CODE")
        {
            // Restores the placeholder and hides the display whenever entry has stopped. This also
            // runs on the frame after a correct code, because that branch empties the text.
            safeCodeText.text = "ENTER CODE";
            safeRendered.SetActive(false);
        }
        
        // The entry block has already run by the time this branch starts entry, so typed keys
        // count from the next frame.
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage[0];
            safeRendered.SetActive(true);
            acceptingCode = true;
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1)
        {
            // Entry stops before the comparison, so the confirming click ends typing whatever the
            // result.
            acceptingCode = false;
            // Makes an exact comparison with a fixed four-character code. A match moves to step 2,
            // while a miss shows a fixed line and jumps to step 3, skipping the pistol.
            if(safeCodeText.text == "1182")
            {
                safeCodeText.text = "";
                safeOpened = true;
                gm.renderedImages.sprite = objectImage[1];
                GetComponent<AudioSource>().PlayOneShot(safeOpen);
                currentStep++;
            }
            else
            {
                safeCodeText.text = "ENTER CODE";
                gm.dim.SetActive(true);
                gm.renderedText.gameObject.SetActive(true);
                gm.renderedText.text = "It didn't work.";
                currentStep = 3;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 2)
        {
            // Only the matching branch sets safeOpened, and it is also the only route to step 2.
            if(safeOpened)
            {
                gm.dim.SetActive(true);
                gm.renderedText.gameObject.SetActive(true);
                GetComponent<AudioSource>().PlayOneShot(pistolPickup);
                gm.hasGun = true;
                gm.renderedText.text = desc;
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3)
        {
            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            acceptingCode = false;
            safeCodeText.text = "ENTER CODE";
            safeRendered.SetActive(false);
            currentStep = 0;
            gm.viewingImage = false;
            if(safeOpened)
            {
                safeEmpty.SetActive(true);
                // The first close after opening activates safeEmpty and deactivates this object,
                // which stops this Update from running. Later views come from safeEmpty.
                gameObject.SetActive(false);
            }
        }
    }
}
