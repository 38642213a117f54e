/*
 * Left-clicking this object selects it and deselects each object in objetsADesactiver.
 */
using UnityEngine;

public class clickShowTemp : MonoBehaviour
{
    public bool estSelectionne;
    public GameObject[] objetsADesactiver;

    void OnMouseOver()
    {
        if(Input.GetMouseButtonDown(0))
        {
            foreach(GameObject obj in objetsADesactiver)
            {
                obj.GetComponent<clickShowTemp>().estSelectionne = false;
            }
          // Set after the loop, so listing this object itself still leaves it selected.
          estSelectionne = true;
        }
    }
        
    
}
