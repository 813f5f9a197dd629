using UnityEngine;

public class CanvasFollow : MonoBehaviour {
    public Transform camPos;

    void FixedUpdate()
    {
        Debug.DrawRay(camPos.position, camPos.position - Camera.main.ScreenToWorldPoint(this.transform.position), Color.red);
        this.transform.position = Input.mousePosition;
    }
}
