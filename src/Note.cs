/*
 * Runs one ring of a timed click sequence. Clicking the first ring activates it and starts the
 * music. Each active ring grows every frame, shows the next ring shortly before its fade time,
 * then activates that ring while fading out and destroying itself. The last ring fades in the
 * bravo text instead. A click too far from activation reloads scene 0.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Note : MonoBehaviour
{

    float alphaToSet = 1;
    float offset = 0.7f;
    float errorMargin = 0.23f;
    float timeClicked, timeActivated, timeSinceSpawn, alphaText;
    bool clicked, activated, safe;
    SpriteRenderer sprite;
    public float timeToFade;
    public bool firstNote, lastNote;
    public GameObject nextRing;
    public AudioSource music;
    public Text bravo;

    

    void Start()
    {
        sprite = gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
            
        if(clicked)
        {
            timeClicked += Time.deltaTime;
        }
        if(activated)
        {
            timeActivated += Time.deltaTime;
            // The click must fall within errorMargin of activation. Clicked 0.1s early,
            // timeClicked is 0.1 < 0.23, so the ring is marked safe. Clicked 0.3s early, or no
            // click by 0.23s after activation, reloads scene 0.
            if(((clicked && timeClicked > errorMargin)||(!clicked && timeActivated > errorMargin)) && !safe)
            {
                SceneManager.LoadScene(0);
            }
            else if(clicked)
            {
                safe = true;
            }
            Vector3 expand = transform.localScale;

            expand.x += Time.deltaTime;
            expand.y += Time.deltaTime;
            expand.z += Time.deltaTime;
            transform.localScale = expand;
            

            timeSinceSpawn += Time.deltaTime;

            // The next ring appears offset seconds before it is activated. With timeToFade 2, it
            // shows at 1.3s.
            if(timeSinceSpawn + offset >= timeToFade && !lastNote)
            {
                nextRing.SetActive(true);
            }
            if(timeSinceSpawn >= timeToFade)
            {
                
                if(!lastNote)
                {
                    // This runs every frame of the fade, but activate only sets a flag.
                    nextRing.GetComponent<Note>().activate();
                    // Alpha starts at 1 and drops by deltaTime, so the fade lasts about one
                    // second.
                    alphaToSet -= Time.deltaTime;
                    sprite.color = new Color(1, 1, 1, alphaToSet);

                    if (alphaToSet <= 0)
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    alphaToSet -= Time.deltaTime;
                    sprite.color = new Color(1, 1, 1, alphaToSet);
                    alphaText += Time.deltaTime;
                    bravo.color = new Color(1, 1, 1, alphaText);
                    if (alphaToSet <= 0)
                    {
                        Destroy(gameObject);
                    }
                }
                

            }
        }

        
    }

    private void OnMouseDown()
    {
        clicked = true;
        // With the collider off, no further OnMouseDown arrives, so each ring registers one click.
        GetComponent<CircleCollider2D>().enabled = false;

        if (firstNote)
        {
            activate();
            music.Play();
        }
            
    }

    public void activate()
    {
        
        activated = true;
    }
}
