/*
 * Each frame, loads scene main_2 whenever the score saved in PlayerPrefs equals exactly 100.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GoAlternate : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if(PlayerPrefs.GetInt("Score") == 100)
        {
            SceneManager.LoadScene("main_2");
        }

    }
}
