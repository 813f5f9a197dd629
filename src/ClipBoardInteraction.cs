using UnityEngine;
using UnityEngine.UI;

public class ClipBoardInteraction : MonoBehaviour {

    //which step of interaction we are at
    private int currentStep = 0;
    public Sprite objectImage;
    [TextArea]
    public string[] desc;
    [TextArea]
    public string examples;
    private GameManager gm;

    // Use this for initialization
    private void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            if (gm.roomDark)
            {
                gm.renderedImages.sprite = gm.blkRender;
            }
            else
            {
                gm.renderedImages.sprite = objectImage;
            }
            currentStep++;
        }
        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);

            if (gm.roomDark)
            {
                gm.renderedText.text = "I can't see it.";
                currentStep = 3;
                return;
            }

            gm.renderedText.text = desc[0];

            currentStep++;
        }
        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && currentStep == 2)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            gm.renderedText.text = examples;

            currentStep++;
        }
        else if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && currentStep == 3)
        {

            gm.renderedText.text = "";
            gm.dim.SetActive(false);
            gm.renderedText.gameObject.SetActive(false);
            gm.renderedImages.gameObject.SetActive(false);
            currentStep = 0;
            gm.viewingImage = false;
        }
    }
}
