using UnityEngine;

public class DingPlayer : MonoBehaviour
{
    AudioSource ding;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on the same object; Play before Start would find it null.
        ding = GetComponent<AudioSource>();
    }

    public void Play()
    {
        ding.Play();
    }
}
