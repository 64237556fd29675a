using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using Yarn.Unity;

public class goOutside : MonoBehaviour
{
    // to check if string was called
    public bool talkStarted;

    /// <summary>
    /// Filled in Start from the object tagged "RPGGoOutside"; Start throws if none exists.
    /// </summary>
    public GameObject obj;

    //component of the talk
    public RPGTalk goOutsideTalk;

    // Start is called before the first frame update
    void Start()
    {
        //get object
        obj = GameObject.FindGameObjectWithTag("RPGGoOutside");

        //get component
        goOutsideTalk = obj.GetComponent<RPGTalk>();

        //make so its not true
        talkStarted = false;

    }

    // Update is called once per frame
    void Update()
    {
        //if talk is playing and talk not started
        if(goOutsideTalk.isPlaying && talkStarted == false)
        {
            //get time befor ethirs inside the object
            StartCoroutine(WaitUpdate());
            talkStarted = true;
        }

    }

    //time before
    IEnumerator WaitUpdate()
    {
        //wait 2 sec
        yield return new WaitForSecondsRealtime(2);

        //wait for it to ger to the end
        talkStarted = true;

        //go outside
        SceneManager.LoadScene("outside");
        GameController.isHome = false;
    }

}
