/*
 * Reloads the active scene by name when this object's CharacterController hits a collider tagged
 * death; any other hit is only logged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class collision : MonoBehaviour
{
    public GameObject can;

    private void OnTriggerEnter(Collider other)
    {
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log("collision : " + hit.gameObject.tag);
        if (hit.collider.CompareTag("death"))
        {
            Respawn();
        }
    }

    void Respawn()
    {
       
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    
}
