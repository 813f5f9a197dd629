using UnityEngine;

public class Painting : MonoBehaviour
{
    public GameObject eyePainting;
    private float changeValue;
    private bool canChange;
    private Renderer objectRenderer;

    private void Start() 
    {
        objectRenderer = GetComponent<Renderer>();
    }

    // Used only to create an uncertainty over if the painting (cover of the FACE) is still there when the camera faces behind it again.

    void Update()
    {
        // Nothing changes while the painting is on screen. Seeing it only arms one new roll.
        if (objectRenderer.isVisible)
        {
            canChange = true;
            return;
        }

        // Checked before the roll, so a roll of 1 swaps on the next frame the painting is still
        // out of view.
        if (changeValue == 1)
        {
            changeValue = 0;
            eyePainting.SetActive(true);
            gameObject.SetActive(false);
        }

        if (canChange)
        {
            // The int overload excludes 80, giving 0 to 79. That is a 1 in 80 chance per
            // look-away.
            changeValue = UnityEngine.Random.Range(0, 80);
            Debug.Log(changeValue);
            canChange = false;
        }
    }
}
