/*
 * Turns each listed object about its Z axis so its X axis points toward the main camera in the XY
 * plane. Start aims every object once, optionally mirroring it vertically first. MakeObjectsLook
 * re-aims only objects with a visible child renderer.
 */
using UnityEngine;

public class LookAtCameraMapObject : MonoBehaviour {
    
    Transform objectToLook;
    public GameObject[] MovingObjects;
    public bool isEven;
    public float stopFollowDistance = 16.0f;
    public float SecondPoint = 9.0f;
    private bool isTheBeginning = true;

    void Start () {
        if (isEven)
        {
            for (int i = 0; i < MovingObjects.Length; i++)
            {
                // Negating the Y scale mirrors the object vertically, while its aim still follows
                // the rotation set below.
                MovingObjects[i].transform.localScale = new Vector3(MovingObjects[i].transform.localScale.x,MovingObjects[i].transform.localScale.y*-1, MovingObjects[i].transform.localScale.z);
            }
        }

        if(isTheBeginning)
        {
            objectToLook = Camera.main.transform;
            isTheBeginning = false;
            for (int i = 0; i < MovingObjects.Length; i++)
            {
                Vector3 vectorToTarget = objectToLook.position - MovingObjects[i].transform.position;
                // Atan2 gives the angle from +X toward the camera. A camera offset of (1, 1) gives
                // 45 degrees, and (-1, 0) gives 180.
                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                // The rotation is replaced outright, so any X or Y rotation on the object is reset
                // to 0.
                Quaternion q = Quaternion.Euler(0, 0, angle);
                MovingObjects[i].transform.rotation = q;
            }
        }
	}

    public void MakeObjectsLook()
    {
        objectToLook = Camera.main.transform;
        for (int i = 0; i < MovingObjects.Length; i++)
        {
            // Renderer.isVisible is true when any camera sees the renderer, including the Scene
            // view in the editor; objects without a renderer are skipped.
            if(MovingObjects[i].GetComponentInChildren<Renderer>()!=null && MovingObjects[i].GetComponentInChildren<Renderer>().isVisible)
            {
               Vector3 vectorToTarget = objectToLook.position - MovingObjects[i].transform.position;
                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                Quaternion q = Quaternion.Euler(0, 0, angle);
                MovingObjects[i].transform.rotation = q;
            }
           

        }
    }
}
