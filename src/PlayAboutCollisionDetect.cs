/*
 * Keeps cursorDetected true while a collider tagged Cursor stays in this trigger, and false after
 * it exits. MenuController reads this flag for hover and clicks.
 */
using UnityEngine;

public class PlayAboutCollisionDetect : MonoBehaviour
{
    public bool cursorDetected;

// announces when the cursor has been over an option.

    void OnTriggerStay(Collider col)
    {
        if(col.CompareTag("Cursor") && cursorDetected == false)
        {
            cursorDetected = true;
            
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.CompareTag("Cursor") && cursorDetected == true)
        {
            cursorDetected = false;
        }
    }
}
