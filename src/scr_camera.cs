using UnityEngine;

public class scr_camera : MonoBehaviour
{

    public float rotate_amount;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Adds a sine term to the current yaw each frame, so the camera swings back and forth
        // around its starting angle, up to rotate_amount degrees per frame.
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, Mathf.Sin(Time.realtimeSinceStartup) * rotate_amount + transform.eulerAngles.y, transform.eulerAngles.z);
    }
}
