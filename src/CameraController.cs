using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
 
    public Vector3 offset;
    public bool useoffsetvalue;

    public float rotatespeed;
    // Start is called before the first frame update
    void Start()
    {
        if (!useoffsetvalue)
        {
            // Offset is measured once at start; later Update keeps the camera at this fixed
            // distance from the target.
            offset = target.position - transform.position;
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        
        // Position is target minus offset, so the camera follows the target without rotating
        // around it.
        transform.position = target.position - offset;
        transform.LookAt(target.transform);

    }
}
