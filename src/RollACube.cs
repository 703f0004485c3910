using UnityEngine;
using UnityEngine.UI;

public class RollACube : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Spins 15, 30 and 45 degrees per second, independent of frame rate.
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
    }
}
