/*
 * Drives a click-through sequence for one computer object. Each left click, while the shared
 * GameManager names this object as current and no cutscene runs, advances currentStep through one
 * branch of the Update chain and swaps the shared rendered image, dim overlay and caption.
 * ComputerOptionHitbox sets recycleSelected or databaseSelected while the on-screen cursor
 * overlaps an option, and the step 5 click reads those flags to choose the recycle or the database
 * path. The database path takes two typed codes, collected by the text-entry blocks at the top of
 * Update, and success starts a timed coroutine that darkens the room. leaveScreen returns the
 * shared view and the local flags to step 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComputerInteraction : MonoBehaviour
{
    /// <summary>
    /// Swapped at step 13 once gm.roomDark is true: computerSetup is deactivated and computerSetup2
    /// is activated.
    /// </summary>
    public GameObject computerSetup;
    public GameObject computerSetup2;
    public GameObject ceilingLight;
    public Animator ceilingBladesAnim;
    /// <summary>
    /// Indexed from 0 to 10 across the steps and the coroutine, so at least 11 sprites must be
    /// assigned.
    /// </summary>
    public Sprite[] objectImage;
    /// <summary>
    /// Captions indexed from 0 to 7. Index 5 is shared by the wrong database code and the wrong
    /// file code outcomes.
    /// </summary>
    [TextArea]
    public string[] desc;
    public AudioClip turnOn;
    public AudioClip powerOut;
    public AudioClip mouseClick;
    /// <summary>
    /// One clip is picked at random for each key press while either code field accepts input, so
    /// the array must hold at least one clip.
    /// </summary>
    public AudioClip[] keyClick;
    public Text recycleOptionText;
    public Text databaseOptionText;
    public GameObject monitorOn;
    public GameObject monitorOff;
    public GameObject computerCanvas;
    public GameObject moveableCursor;
    public GameObject enterPassword;
    /// <summary>
    /// The field's own text is the input buffer for the database code, and Update caps it at 5
    /// characters.
    /// </summary>
    public Text databasePassField;
    public GameObject enterFileCode;
    /// <summary>
    /// The field's own text is the input buffer for the file code, and Update caps it at 6
    /// characters.
    /// </summary>
    public Text fileCodeField;
    /// <summary>
    /// Written by ComputerOptionHitbox while the cursor overlaps an option, and cleared by
    /// leaveScreen.
    /// </summary>
    public bool recycleSelected, databaseSelected;

    GameManager gm;
    /// <summary>
    /// Position in the click sequence, from 0 to 13. leaveScreen resets it to 0, and the coroutine
    /// moves it from 12 to 13.
    /// </summary>
    int currentStep;
    /// <summary>
    /// leaveScreen does not reset compIsOn, so later visits skip the power-on steps. The two
    /// accepting flags gate the text-entry blocks, and databaseUnlocked records a correct database
    /// code for the step 8 check.
    /// </summary>
    bool compIsOn, acceptingDatabasePass, acceptingFileCodePass, databaseUnlocked;

    void Start()
    {
        // Every check in Update reads this GameManager, so the scene needs an object tagged
        // GameController that carries one.
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        // Text entry runs before the click chain on each frame. While a cutscene runs, entry
        // pauses but the typed text is kept.
        if(acceptingDatabasePass && !gm.inCutscene)
        {
            if(Input.anyKeyDown)
            {
                // Random.Range with int bounds excludes the upper bound, so every picked index is
                // valid for a non-empty array.
                int pressSoundSelector = Random.Range(0, keyClick.Length);
                GetComponent<AudioSource>().PlayOneShot(keyClick[pressSoundSelector]);
            }
            
            // Backspace and appending are exclusive within a frame. Characters typed this frame,
            // less the backspace character, are appended only while the field holds fewer than 5.
            if(Input.GetKeyDown(KeyCode.Backspace) && databasePassField.text.Length > 0)
            {
                databasePassField.text = databasePassField.text.Substring(0, databasePassField.text.Length - 1);
            }
            else if(databasePassField.text.Length < 5)
            {
                databasePassField.text += Input.inputString.Replace("\b", "");
            }
        }
        else if(!acceptingDatabasePass && databasePassField.text != "")
        {
            // When entry stops, the field is emptied and the panel hidden. The non-empty check
            // keeps this from rewriting the text on every frame.
            databasePassField.text = "";
            enterPassword.SetActive(false);
        }

        // Uses the same entry logic as the database code, but fills the file-code field with a
        // 6-character cap.
        if(acceptingFileCodePass && !gm.inCutscene)
        {
            if(Input.anyKeyDown)
            {
                int pressSoundSelector = Random.Range(0, keyClick.Length);
                GetComponent<AudioSource>().PlayOneShot(keyClick[pressSoundSelector]);
            }
            
            if(Input.GetKeyDown(KeyCode.Backspace) && fileCodeField.text.Length > 0)
            {
                fileCodeField.text = fileCodeField.text.Substring(0, fileCodeField.text.Length - 1);
            }
            else if(fileCodeField.text.Length < 6)
            {
                fileCodeField.text += Input.inputString.Replace("\b", "");
            }
        }
        else if(!acceptingFileCodePass && fileCodeField.text != "")
        {
            // Clears and hides the file-code panel once entry stops, in the same way as the
            // database field.
            fileCodeField.text = "";
            enterFileCode.SetActive(false);
        }

        // The branches form a single else-if chain, so a click advances at most one step per
        // frame. This first branch opens the view only while no other object is being viewed and
        // the computer is still off.
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage && !compIsOn)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1 && !compIsOn)
        {
            // Step 1 shows the first caption over the dim overlay.
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && (currentStep == 2 || (currentStep == 0 && compIsOn && !gm.viewingImage)))
        {
            // Reached either at step 2 of a first visit or at step 0 of a later visit once
            // compIsOn is set, because the first branch needs the computer off. Both routes land
            // on step 3 with the lit monitor sprite shown.
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            monitorOff.SetActive(false);
            monitorOn.SetActive(true);
            gm.renderedImages.sprite = objectImage[1];
            // Only the first power-on plays the sound. On later visits currentStep jumps from 0
            // straight to 3.
            if(!compIsOn)
            {
                GetComponent<AudioSource>().PlayOneShot(turnOn);
                compIsOn = true;
                currentStep++;
            }
            else
            {
                currentStep = 3;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[1];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 4)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(false);
            // Step 4 hands control to the on-screen desktop: it unlocks the mouse and shows the
            // cursor that ComputerOptionHitbox detects.
            computerCanvas.SetActive(true);
            gm.lockMouse = false;
            moveableCursor.SetActive(true);
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 5)
        {
            // The selection flags are read at click time. If both are set, recycle wins, and a
            // click with neither set leaves the computer.
            if(recycleSelected)
            {
                GetComponent<AudioSource>().PlayOneShot(mouseClick);
                // Resets the option text to the same unhighlighted colour that
                // ComputerOptionHitbox sets on exit. It then relocks the mouse and hides the
                // desktop before showing the chosen path's sprite.
                recycleOptionText.color = new Color(0.7924528f, 0.7924528f, 0.7924528f);
                gm.dim.SetActive(false);
                gm.renderedText.gameObject.SetActive(false);
                gm.lockMouse = true;
                moveableCursor.SetActive(false);
                computerCanvas.SetActive(false);
                gm.renderedImages.sprite = objectImage[2];
                currentStep++;
            }
            else if(databaseSelected)
            {
                GetComponent<AudioSource>().PlayOneShot(mouseClick);
                databaseOptionText.color = new Color(0.7924528f, 0.7924528f, 0.7924528f);
                gm.dim.SetActive(false);
                gm.renderedText.gameObject.SetActive(false);
                gm.lockMouse = true;
                moveableCursor.SetActive(false);
                computerCanvas.SetActive(false);
                // The database path shows sprite 3. Both paths move on to step 6.
                gm.renderedImages.sprite = objectImage[3];
                currentStep++;
            }
            else
            {
                leaveScreen();
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 6)
        {
            // From step 6 on the cursor is hidden, and the branch is chosen by whichever selection
            // flag still holds its value from the step 5 click.
            if(recycleSelected)
            {
                gm.dim.SetActive(true);
                gm.renderedText.gameObject.SetActive(true);
                gm.renderedText.text = desc[2];
                currentStep++;
            }
            else if(databaseSelected)
            {
                gm.dim.SetActive(true);
                enterPassword.SetActive(true);
                // Starts the database text entry handled at the top of Update.
                acceptingDatabasePass = true;
                currentStep++;
            }
        }
        else if((Input.GetKeyDown(KeyCode.Mouse0) || (Input.GetKeyDown(KeyCode.Return) && databaseSelected)) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 7)
        {
            // At step 7 the database path also accepts Return to submit the typed code. The
            // recycle path shows its last caption and jumps to step 13.
            if(recycleSelected)
            {
                gm.dim.SetActive(true);
                gm.renderedText.gameObject.SetActive(true);
                gm.renderedText.text = desc[3];
                currentStep = 13;
            }
            else if(databaseSelected)
            {
                // Makes an exact, case-sensitive comparison with a fixed five-character code.
                // Either outcome goes to step 8, but only a match sets databaseUnlocked.
                if(databasePassField.text == "hgTWN")
                {
                    databaseUnlocked = true;
                    gm.dim.SetActive(true);
                    gm.renderedText.gameObject.SetActive(true);
                    gm.renderedText.text = desc[4];
                    currentStep++;
                }
                else
                {
                    gm.dim.SetActive(true);
                    gm.renderedText.gameObject.SetActive(true);
                    // A wrong code shows caption 5, and the step 8 click then leaves through
                    // leaveScreen.
                    gm.renderedText.text = desc[5];
                    currentStep++;
                }
                // Entry stops and the field and panel are cleared at once, whatever the outcome.
                acceptingDatabasePass = false;
                databasePassField.text = "";
                enterPassword.SetActive(false);
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 8)
        {
            // databaseUnlocked can only be true after a correct code during this visit, because
            // leaveScreen clears it.
            if(databaseUnlocked)
            {
                gm.dim.SetActive(false);
                gm.renderedText.gameObject.SetActive(false);
                gm.renderedImages.sprite = objectImage[4];
                currentStep++;
            }
            else
            {
                leaveScreen();
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 9)
        {
            if(databaseSelected)
            {
                gm.dim.SetActive(true);
                // Opens the file-code entry. The step 10 click then reads what was typed.
                enterFileCode.SetActive(true);
                acceptingFileCodePass = true;
                currentStep++;
            }
        }
        else if((Input.GetKeyDown(KeyCode.Mouse0) || (Input.GetKeyDown(KeyCode.Return) && databaseSelected)) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 10)
        {
            if(databaseSelected)
            {
                // There are three outcomes. The first fixed code shows sprite 5 and continues to
                // step 11. The second shows caption 6 and ends at step 13. Anything else shows
                // caption 5 and ends at step 13.
                if(fileCodeField.text == "FtV79d")
                {
                    gm.dim.SetActive(false);
                    gm.renderedText.gameObject.SetActive(false);
                    gm.renderedImages.sprite = objectImage[5];
                    currentStep++;
                }
                else if(fileCodeField.text == "CwX23b")
                {
                    gm.dim.SetActive(true);
                    gm.renderedText.gameObject.SetActive(true);
                    gm.renderedText.text = desc[6];
                    currentStep = 13;
                }
                else
                {
                    gm.dim.SetActive(true);
                    gm.renderedText.gameObject.SetActive(true);
                    gm.renderedText.text = desc[5];
                    currentStep = 13;
                }
                acceptingFileCodePass = false;
                fileCodeField.text = "";
                enterFileCode.SetActive(false);
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 11)
        {
            if(databaseSelected)
            {
                gm.dim.SetActive(true);
                gm.renderedText.gameObject.SetActive(true);
                // Step 11 shows caption 7 before the final click starts the coroutine.
                gm.renderedText.text = desc[7];
                currentStep++;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 12)
        {
            if(databaseSelected)
            {
                GetComponent<AudioSource>().PlayOneShot(mouseClick);
                // Setting inCutscene before starting the coroutine blocks every click branch in
                // these interactables until the coroutine clears it, so extra clicks during the
                // sequence are ignored.
                gm.inCutscene = true;
                StartCoroutine(SusanLoad());
            }
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 13)
        {
            // Step 13 always exits. The swap to the second setup happens only once the step 12
            // sequence has set roomDark.
            leaveScreen();
            if(gm.roomDark)
            {
                computerSetup2.SetActive(true);
                computerSetup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the timed sequence started at step 12: sprites 7, 8, 9, 6 and 10 in turn, with the
    /// power-out sound partway through. The waits add up to 2.3 + 3 + 2.7 + 0.5 + 0.7 = 9.2
    /// seconds.
    /// </summary>
    IEnumerator SusanLoad()
    {
        ceilingLight.SetActive(false);
        ceilingBladesAnim.SetTrigger("Idle");
        gm.dim.SetActive(false);
        gm.renderedText.gameObject.SetActive(false);
        gm.renderedImages.sprite = objectImage[7];
        yield return new WaitForSeconds(2.3f);
        gm.renderedImages.sprite = objectImage[8];
        yield return new WaitForSeconds(3f);
        gm.renderedImages.sprite = objectImage[9];
        yield return new WaitForSeconds(2.7f);
        gm.renderedImages.sprite = objectImage[6];
        GetComponent<AudioSource>().PlayOneShot(powerOut);
        yield return new WaitForSeconds(0.5f);
        gm.renderedImages.sprite = objectImage[10];
        // roomDark is set before the final wait. By the time the cutscene lock lifts, the step 13
        // exit swaps the setups, and other objects show their dark variants.
        gm.roomDark = true;
        yield return new WaitForSeconds(0.7f);
        // The step moves from 12 to 13 before the lock lifts, so the next click runs the exit
        // branch.
        currentStep++;
        gm.inCutscene = false;
    }

    /// <summary>
    /// Returns this computer and the shared view to the idle state from any step. compIsOn is left
    /// untouched, while databaseUnlocked and both code fields are cleared, so both codes must be
    /// entered again on a later visit.
    /// </summary>
    void leaveScreen()
    {
        gm.renderedText.text = "";
        gm.dim.SetActive(false);
        gm.renderedText.gameObject.SetActive(false);
        gm.renderedImages.gameObject.SetActive(false);
        computerCanvas.SetActive(false);
        gm.lockMouse = true;
        moveableCursor.SetActive(false);
        databaseSelected = false;
        recycleSelected = false;
        databaseUnlocked = false;
        acceptingDatabasePass = false;
        databasePassField.text = "";
        enterPassword.SetActive(false);
        acceptingFileCodePass = false;
        fileCodeField.text = "";
        enterFileCode.SetActive(false);
        currentStep = 0;
        // Clearing viewingImage lets the first branch of this object, or of any other
        // interactable, open a view on a later click.
        gm.viewingImage = false;
    }
}
