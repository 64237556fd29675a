using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Yarn.Unity;
using TMPro;


public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static, so the values survive scene loads; Start resets all but active.
    /// </summary>
    public static int score,family,completed,active;

    public static float timezero;

    public static bool maxed,isHome;

    public static int tasksCompleted;


    //hud
    public UnityEngine.UI.Text tmpScore; 

    //get all tasks in tag
    public GameObject[] RPGTalkTask;

    //get tasks components
    public RPGTalk[] RPGTalkTaskScript;

    //Check if firts try of max
    public bool firstMax;

    //secret Object
    public GameObject SecretTalkHolder;

    public RPGTalk RPGTalkSecretComp;

    public bool anyPlaying;

    AudioSource ding;

    void Start()
    {
        score = 0;
        family = 100;
        completed = 0;
        // Base for the three-minute family countdown in CheckTime.
        timezero = Time.time;
        maxed = true;

        tasksCompleted = 0;



        //get all tasks in tag
        RPGTalkTask = GameObject.FindGameObjectsWithTag("RPGTalkTask");

        //make array with the amaunt of tasks
        RPGTalkTaskScript = new RPGTalk[RPGTalkTask.Length];

        //loop over all tasks to register functions
        for (int i = 0; i < RPGTalkTask.Length; i++)
        {
            //get gameobj component
            RPGTalkTaskScript[i] = RPGTalkTask[i].GetComponent<RPGTalk>();

            //when made a choice on this task call OnMadeChoice function
            RPGTalkTaskScript[i].OnMadeChoice += OnMadeChoice;
        }

        //get secet object
        SecretTalkHolder = GameObject.FindGameObjectWithTag("RPGSecretComp");

        //get component
        RPGTalkSecretComp = SecretTalkHolder.GetComponent<RPGTalk>();

        //when secret is made, call OnMadeChoice function
        RPGTalkSecretComp.OnMadeChoice += OnMadeChoice;

        //fist time max, cicle for player to go away and return
        firstMax = false;

        //make is saved on playerpref
        PlayerPrefs.SetInt("Score", score);

        // Only ever set to true in Update, never cleared back to false.
        anyPlaying = false;

        // Needs an object tagged "ding" with an AudioSource, or this line throws.
        ding = GameObject.FindGameObjectWithTag("ding").GetComponent<AudioSource>();

    }


    void Update()
    {
        //loop over all tasks
        for (int i = 0; i < RPGTalkTaskScript.Length; i++)
        {
            // get if any is playing, any active
            if (RPGTalkTaskScript[i].isPlaying)
            {
                //make any playing true
                anyPlaying = true;

                //check if dont talked
                StartCoroutine(CheckTalk(i));

            }
        }

        //make score be the one in the rref
        score = PlayerPrefs.GetInt("Score");

        //sent to another function, no one is playing
        if (active == 0 || completed == 0)
        {
            // Runs whenever either counter is zero; active and completed are never changed here,
            // so active starts at zero.
            CheckTime();
        }

        //different tasks, score is set to 100
        else if (active != completed)
        {
            // Overwrites the score loaded from PlayerPrefs on every frame while this branch holds.
            score = 100;
            tmpScore.text = "Score = " + score.ToString();
            // Counts once per frame, not once per task.
            tasksCompleted++;
        }

        //all tasks done
        else if (active == completed)
        {
            //plus 1 to score
            score ++;

            //new text value
            tmpScore.text = "Score = " + score.ToString();

            //add to the tasks completed
            tasksCompleted++;
        }

        //save score on pref
        PlayerPrefs.SetInt("Score", score);
    }

    //if you didnt talk for 7 sec
    IEnumerator CheckTalk(int i)
    {
        //time before checking
        yield return new WaitForSecondsRealtime(7);

        //if still playing
        if (RPGTalkTaskScript[i].isPlaying)
        {
            //make it as if max
            score = 100;

            //save on pref the score
            PlayerPrefs.SetInt("Score", score);

            // Runs seven seconds after a frame saw the talk playing; one coroutine starts per
            // playing frame, so several can fire.
            tmpScore.text = "Score = " + score.ToString();

            // The counter is incremented just before the scene load discards this controller's
            // state.
            tasksCompleted++;

            //change to alternate path
            SceneManager.LoadScene("main_2");
        }

    }


    //function to be on update preventing from crashing
    void CheckTime()
    {

        //if 3 minutes
        if (Time.time - timezero >= 180)
        {
            //family loose lifes
            family = family - 1;

            //start counting the next 3 minutes
            timezero = Time.time;
        }

        //if in home
        if (isHome)
        {
            //time from here has to rechek 3 min
            timezero = Time.time;

            //the amount of time task done reset
            tasksCompleted = 0;
        }

        //if score is 100 and this is the first time being this
        if (score == 100 && firstMax == false)
        {
            //change sene
            maxed = true;

            //when firstime became true
            firstMax = true;

            //change scene
            SceneManager.LoadScene("main_2");
        }

        //if score is above 50
        else if (score > 50)
        {
            //make it as the max
            score = 50;
        }

    }

    //the action call from events
    //recebe a tarefa e a escolha
    void OnMadeChoice(string questionId, int choiceID)
    {
        //if its o conversation inside the cases escolher o caminho
        if(questionId == "4" && choiceID == 0)
        {
            // Question "4" choice 0 leaves for the alternate path with no chime; every other
            // choice chimes.
            SceneManager.LoadScene("main_3");
            
        }
        else
        {
            // Uses the AudioSource found by tag in Start.
            ding.Play();
        }

    }
}
