using UnityEngine;
using UnityEngine.UI;

public class CameraRaycast : MonoBehaviour {

    public Text objectText;

    public GameObject cursorImage1;
    public GameObject cursorImage2;

    private GameManager gm;

    private void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    private void Update()
    {
        
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 200f) && hit.collider.gameObject.tag == "Interactable" && !gm.inCutscene && !gm.viewingImage && !gm.gameEnded)
        {

            objectText.text = hit.collider.gameObject.name;
            gm.currentInteractable = hit.collider.gameObject.name;
            cursorImage1.SetActive(false);
            cursorImage2.SetActive(true);
        }
        else
        {
            if(objectText.text != "")
            {
                objectText.text = "";
                if (!gm.viewingImage && !gm.inCutscene)
                {
                    gm.currentInteractable = "";
                }
                cursorImage2.SetActive(false);
                cursorImage1.SetActive(true);
            }
        }
    }
}
