/*
 * Moves a physics body on a mobile device. FixedUpdate turns device tilt into force and adds an
 * upward push while a touch is held near the floor with almost no vertical speed. Touching objects
 * tagged "Pickup" hides them, raises the score and refreshes the UI text, which shows the win and
 * restart messages from 12 onward. Update restarts the round on a held touch after winning or
 * after falling to y -20, and marks the first drop below y 0. The shared touched check means a
 * held touch at 12 or more restarts instead of jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControler : MonoBehaviour
{
    public GameObject pickups;
    public GameObject pickSoundObj;

    public GameObject fallSoundObj;

    public GameObject jumpSoundObj;

    public float speed;

    public float jump;

    public Text Counttext;

    public Text Wintext;

    public Text Restarttext;



    Rigidbody rb;

    int count;

    AudioSource pickSound;

    AudioSource fallSound;

    AudioSource jumpSound;

    /// <summary>
    /// Keeps the fall message and sound to once per fall below y 0; reset clears it.
    /// </summary>
    bool fall;



    void Start()

    {

        rb = GetComponent<Rigidbody>();

        count = 0;

        SetCountText();

        pickSound = pickSoundObj.GetComponent<AudioSource>();

        fallSound = fallSoundObj.GetComponent<AudioSource>();

        jumpSound = jumpSoundObj.GetComponent<AudioSource>();

        fall = false;

    }



    void Update()

    {

        if(touched() && count >= 12){

            reset();

        }

        if(transform.position.y < 0 && !fall){

            Wintext.text = "Ach jo";

            fallSound.Play();

            fall = true;

        }

        if(transform.position.y <= -20){

            reset();

        }



    }



    void FixedUpdate()

    {

        // Tilt x drives world x and tilt y drives world z, both doubled and later scaled by speed.
        float moveHorizontal = Input.acceleration.x * 2;

        float moveVertical = Input.acceleration.y * 2;

        int jumping;

        if(touched()){

            // Jump only near the floor, barely moving vertically, and before winning.
            if(transform.position.y > 0.45f && transform.position.y < 2.55f){

                if(System.Math.Abs(rb.velocity.y) < 0.01f && count < 12){

                    jumping = 1;

                    jumpSound.Play();

                }else {

                    jumping = 0;

                }

            }else {

                jumping = 0;

            }

        }else {

            jumping = 0;

        }

        

        // Since movement is multiplied by speed, the upward force is jump times speed, e.g. jump
        // 10 and speed 5 give 50.
        Vector3 movement = new Vector3(moveHorizontal, jumping * jump, moveVertical);



        rb.AddForce(movement * speed);

    }



    void OnTriggerEnter(Collider other) 

    {

        if (other.gameObject.CompareTag ("Pickup")) 

        {

            other.gameObject.SetActive (false);

            count = count + 1;

            SetCountText ();

            pickSound.Play();

        }

    }



    void SetCountText ()

    {

        Counttext.text = "Score: " + count.ToString();

        if (count >= 12) {

            Wintext.text = "Njach";

            Restarttext.text = "Tap to restart";

        }else {

            Wintext.text = string.Empty;

            Restarttext.text = string.Empty;

        }

    }



    void reset(){

        fall = false;

        count = 0;

        SetCountText();

        // Only direct children of pickups are shown again.
        foreach(Transform pickup in pickups.transform){

            pickup.gameObject.SetActive(true);

        }

        // A y of 0.5 lies inside the 0.45 to 2.55 band where jumping is allowed.
        transform.position = new Vector3(0, 0.5f, 0);

        rb.velocity = Vector3.zero;

        rb.angularVelocity = Vector3.zero;

    }



    bool touched(){

        foreach(Touch touch in Input.touches){

            // Began is not counted, so the first frame of a new touch does not register.
            if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved){

                return true;

            }

        }

        return false;

    }



    

}
