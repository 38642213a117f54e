/*
 * On each left click, casts a ray from MaCamARayan through the mouse position into the scene and
 * stores the hit point in posMouseSurTerrain, which holds until the next click.
 */
using UnityEngine;

public class raycast : MonoBehaviour
{
    
    private float rayLength;
    public LayerMask layermask;
    public Vector3 posMouseSurTerrain;

    public Camera MaCamARayan;

    // Update is called once per frame
    void Update()
    {
       if (Input.GetMouseButtonDown(0))
        {
            // A miss leaves this (-1,-1,-1) value in place.
            posMouseSurTerrain = -Vector3.one;
            RaycastHit hit;
            Ray ray = MaCamARayan.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                
                
                if (hit.collider != null)
                {
                    posMouseSurTerrain = hit.point;
                }
            }
        } 

    }
    
}
