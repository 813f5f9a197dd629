/*
 * Once this object has been on screen and then leaves view, it activates painting and disables
 * itself. OnEnable clears the flag, so each activation starts over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PaintingEyes : MonoBehaviour
{
    public GameObject painting;
    private Renderer objectRenderer;
    [SerializeField] private bool canVanish;

    private void Start()
    {
        objectRenderer = GetComponent<Renderer>();
    }

    private void OnEnable() 
    {
        canVanish = false;
    }

// Vanishes after being seen.
    
    void Update()
    {
        if (objectRenderer.isVisible)
        {
            canVanish = true;
            return;
        }

        if(canVanish)
        {
            painting.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
