using UnityEngine;
using UnityEngine.UI;
public class gestionPosage : MonoBehaviour
{
    public GameObject[] APoser;
    Vector3 positionAPoser;
    public GameObject[] SerontPose;
    GameObject objCree;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

       positionAPoser = GetComponent<raycast>().posMouseSurTerrain;
       // A miss (-1,-1,-1) or a hit higher than 10 counts as invalid and is zeroed, which later
       // makes the placed object get destroyed.
       if (positionAPoser.y > 10 || positionAPoser == -Vector3.one) positionAPoser = Vector3.zero;

       foreach (GameObject objetAPoser in APoser)
        {
             
            if (objetAPoser.GetComponent<clickShowTemp>().estSelectionne == true)
            {
                GetComponentInChildren<Text>().text = objetAPoser.tag;
                if (Input.GetMouseButtonDown(0))
                {
                   
                    // APoser and SerontPose are parallel arrays: the selected entry at index i
                    // places the prefab at SerontPose[i], so SerontPose must be at least as long.
                    for (int i = 0; i < APoser.Length; i++)
                    {
                        if (objetAPoser == APoser[i])
                        {
                            objCree = Instantiate(SerontPose[i]);
                            objCree.transform.position = positionAPoser;
                            // A zero position means no valid terrain hit; such placements are
                            // removed.
                            if (objCree.transform.position == Vector3.zero)
                                Destroy(objCree);
                        }
                    }
                }
            }
        }

       
       

        
        // Only the most recently created object can be removed with B.
        if (objCree != null && Input.GetKey(KeyCode.B))
        {
            Destroy(objCree);
        }

    }
}
