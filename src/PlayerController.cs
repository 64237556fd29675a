using UnityEngine;
using UnityEngine.UI;
using Yarn.Unity;


public class PlayerController : MonoBehaviour
{
    public Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        // Shows the static score, so the text follows whatever scene changed it last.
        scoreText.text = GameController.score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = GameController.score.ToString();

    }
}
