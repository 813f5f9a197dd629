using UnityEngine;
using UnityEngine.UI;

public class BasicInteraction : MonoBehaviour {

    //which step of interaction we are at
    private int currentStep = 0;
    public Sprite objectImage;
    [TextArea] 
    public string desc;
    public bool disableOnDark;
    private GameManager gm;

    // Use this for initialization
    private void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    // The alarm clock is hidden while the alarm rings, perhaps in the middle of a view.
    private void OnEnable()
    {
        currentStep = 0;
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && !gm.viewingImage)
        {
            gm.viewingImage = true;
            gm.renderedImages.gameObject.SetActive(true);
            if (disableOnDark && gm.roomDark)
            {
                gm.renderedImages.sprite = gm.blkRender;
            }
            else
            {
                gm.renderedImages.sprite = objectImage;
            }
            currentStep++;
        }
        else if(Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && currentStep == 1)
        {
            gm.dim.SetActive(true);
            gm.renderedText.gameObject.SetActive(true);
            if (Random.Range(0, 25) == 1 && gm.currentInteractable == "Mouse")
            {
                gm.renderedText.text = "It's not just a mouse.";
            }
            else
            {
                if (disableOnDark && gm.roomDark)
                {
                    gm.renderedText.text = "I can't see it.";
                }
                else
                {
                    gm.renderedText.text = desc;
                }
            }
            
            currentStep++;
        }
        else if (( Input.GetKeyDown(KeyCode.Mouse0) && gm.currentInteractable == this.gameObject.name && !gm.inCutscene && currentStep == 2 ) || (gm.alarmRinging && gm.currentInteractable == "Alarm Clock"))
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
