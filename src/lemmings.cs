using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lemmings : MonoBehaviour
{
    float speed;
    public CharacterController joueur;
    Vector3 direction;
    public float poids;
    public float jump;
    public GameObject can;
    public GameObject perso;
    public GameObject persoContainer;
    Animator animator;
    float timer;
    bool running;
    public float startDelay = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        joueur = GetComponent<CharacterController>();    
        // Initial direction walks along negative x while pulling down; speed stays 0 until the
        // start delay has passed.
        direction.y = -1;
        direction.x = -1;
        animator = perso.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (running)
        {
            // The timer only counts once C has been pressed, so the walker waits startDelay
            // seconds after the start key.
            timer += Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.C))
        {
            animator.SetInteger("AnimIndex", 3);
            running = true;
        }

        if (timer > startDelay)
        {
            speed = 8;
        }

        if(Input.GetKey(KeyCode.V))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        if (Input.GetKey(KeyCode.B))
        {
            SceneManager.LoadScene(0);
        }
        

        // Gravity accumulates into direction.y every frame, scaled by poids; with gravity -9.81
        // and poids 5, y drops by about 49 per second. On the ground it starts again from -1.
        if (joueur.isGrounded && direction.y < 0) direction.y = -1;
        direction.y += Physics.gravity.y * poids * Time.deltaTime;
        // Speed multiplies the vertical part too, so falling and jump height both scale with
        // speed.
        joueur.Move(direction * speed * Time.deltaTime);

        // Velocity sign picks the rising or falling animation; grounded always returns to the walk
        // animation.
        if (joueur.isGrounded == false)
        {
            if (joueur.velocity.y > 0)
            {
                animator.SetInteger("AnimIndex", 13);
            }
            else if (joueur.velocity.y < 0)
            {
                animator.SetInteger("AnimIndex", 14);
            }

        }
        else
        {
            animator.SetInteger("AnimIndex", 3);
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("HELLO");

        Debug.Log("trigger 2 other.tag: " + other.tag);
        Debug.Log("trigger 2 other.gameobject.tag: " + other.gameObject.tag);
        switch (other.tag)
        {
            case ("droite"):
                Debug.Log("DROITE !!!!!!!!!!!!");

                // Turn tiles replace the whole direction, resetting accumulated vertical velocity
                // to 0.
                direction = Vector3.right;
                persoContainer.transform.eulerAngles = new Vector3(0, 180, 0);

                break;

            case ("gauche"):
                Debug.Log("GAUCHE !!!!!!!!!!!!");
                persoContainer.transform.eulerAngles = new Vector3(0, 0, 0);
                direction = Vector3.left;

                break;

            case ("haut"):
                Debug.Log("HAUT !!!!!!!!!!!!");
                direction = Vector3.forward;
                persoContainer.transform.eulerAngles = new Vector3(0, 90, 0);


                break;

            case ("bas"):
                Debug.Log("BAS !!!!!!!!!!!!");
                direction = Vector3.back;

                persoContainer.transform.eulerAngles = new Vector3(0, -90, 0);
                break;

            case ("mort"):
                Debug.Log("MORT !!!!!!!!!!!!");

                // Deactivating, not destroying, takes the walker out of play and keeps the GoMenu
                // invoke below, which a destroyed component would never run.
                gameObject.SetActive(false);
                can.SetActive(true);
                can.GetComponentInChildren<Text>().text = "Defaite";
                Invoke(nameof(GoMenu),2);
                break;

            case ("win"):
                Debug.Log("WIN !!!!!!!!!!!!");
                can.SetActive(true);
                // Zeroing speed stops movement because the move vector is multiplied by speed;
                // stopping the timer keeps the start delay from setting it back to 8.
                speed = 0;
                timer = 0;
                running = false;
                Invoke(nameof(GoMenu), 1);        
                break;

            default:
                Debug.Log("DEFAULT !!!!!!!!!!!!");
                break;

        }

        GetComponent<MeshRenderer>().material.color = Random.ColorHSV();

       // Jump is checked after the switch, so a jump tile also hits the default branch first.
       if(other.gameObject.tag == "jump")
        {
            if (joueur.isGrounded == true)
            {
                poids = 2;
                // Only the last poids value, 5, takes effect; the 2 is overwritten before any
                // frame uses it.
                direction.y = jump;
                poids = 5;
            }
        }
    }

    void GoMenu()
    {
        SceneManager.LoadScene(0);
    }
 
}
