/*
 * Steps through a VCR view in five clicks: open with sprite 0, caption 0, a second sprite, a
 * second caption, then close. gm.roomDark, which the computer's cutscene sets, chooses sprite 2
 * and caption 2 over sprite 1 and caption 1 for the middle steps, so objectImage and desc each
 * need three entries.
 */
using UnityEngine;

public class VCRInteraction : MonoBehaviour
{
    public Sprite[] objectImage;
    [TextArea]
    public string[] desc;

    GameManager gm;
    int currentStep;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    void Update()
    {
        // Opens only when no object is being viewed. Setting viewingImage here keeps this branch
        // from matching again until the close step.
        if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            gm.renderedImages.sprite = objectImage[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = desc[0];
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 2)
        {
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            // roomDark is read separately at step 2 and at step 3, once on each click.
            if(gm.roomDark)
            {
                gm.renderedImages.sprite = objectImage[2];
            }
            else
            {
                gm.renderedImages.sprite = objectImage[1];
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 3)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            if(gm.roomDark)
            {
                gm.renderedText.text = desc[2];
            }
            else
            {
                gm.renderedText.text = desc[1];
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == name && !gm.inCutscene && currentStep == 4)
        {
            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            // The close step returns to step 0, so the next visit replays the full sequence.
            currentStep = 0;
            gm.viewingImage = false;
        }
    }
}
