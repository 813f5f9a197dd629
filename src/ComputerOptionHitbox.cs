/*
 * Marks one desktop option as selected while a collider tagged Cursor stays inside this trigger,
 * and tints the option's text with a highlight colour. When the cursor leaves, it clears the
 * selection and restores the grey. isRecycle is checked before isDatabase, so a hitbox with both
 * set acts only as the recycle option.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComputerOptionHitbox : MonoBehaviour
{
    public ComputerInteraction compInt;
    public Text recycleOptionText;
    public Text databaseOptionText;
    public bool isRecycle, isDatabase;

    void OnTriggerStay (Collider other)
    {
        // OnTriggerStay repeats on every physics step during the overlap, so the flag and colour
        // are set again on each step.
        if (other.CompareTag ("Cursor"))
        {
            if(isRecycle)
            {
                compInt.recycleSelected = true;
                recycleOptionText.color = new Color(0.84f, 0.28f, 0.28f);
            }
            else if(isDatabase)
            {
                compInt.databaseSelected = true;
                databaseOptionText.color = new Color(0.84f, 0.28f, 0.28f);
            }
        }
    }

    void OnTriggerExit (Collider other)
    {
        if (other.CompareTag ("Cursor"))
        {
            if(isRecycle)
            {
                compInt.recycleSelected = false;
                recycleOptionText.color = new Color(0.7924528f, 0.7924528f, 0.7924528f);
            }
            else if(isDatabase)
            {
                compInt.databaseSelected = false;
                databaseOptionText.color = new Color(0.7924528f, 0.7924528f, 0.7924528f);
            }
        }
    }
}
