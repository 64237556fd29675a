using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Yarn.Unity;

public class goHome : MonoBehaviour
{
    // to check if string was called
    public bool talkStarted;

    /// <summary>
    /// Filled in Start from the object tagged "RPGGoHome"; Start throws if none exists.
    /// </summary>
    public GameObject obj;

    //component of the talk
    public RPGTalk goHomeTalk;

    /// <summary>
    /// Resets talkStarted, so each load of the scene can send the player home once.
    /// </summary>
    void Start()
    {
        //get object
        obj = GameObject.FindGameObjectWithTag("RPGGoHome");
        
        //get component
        goHomeTalk = obj.GetComponent<RPGTalk>();

        //make so its not true
        talkStarted = false;

    }

    // Update is called once per frame
    void Update()
    {
        //if talk is playing and talk not started
        if (goHomeTalk.isPlaying && talkStarted == false)
        {
            //get time befor ethirs inside the object
            StartCoroutine(WaitUpdate());
            talkStarted = true;
        }

    }

    //time before
    IEnumerator WaitUpdate()
    {
        //wait 5 sec
        yield return new WaitForSecondsRealtime(5);

        //wait for it to ger to the end
        talkStarted = true;

        //go to house
        SceneManager.LoadScene("home");
        GameController.isHome = true;

        //plus 1 to score
        GameController.score = GameController.score + 1;
  
        //save the score
        PlayerPrefs.SetInt("Score", GameController.score);
    }


}
