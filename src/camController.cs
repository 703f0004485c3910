using UnityEngine;

public class camController : MonoBehaviour
{
    public GameObject player;

    private Vector3 offset;



    // Use this for initialization
    void Start()
    {

        offset = transform.position - player.transform.position;

    }



    // Update is called once per frame
    void LateUpdate()
    {
        // Below height 0.3 the camera stops following, so it watches a fall in place.
        if(player.transform.position.y > 0.3f){
            transform.position = player.transform.position + offset;
        }
    }

}
