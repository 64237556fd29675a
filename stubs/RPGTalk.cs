// Stand-in for the RPGTalk dialogue package (not on this machine): a talk that is playing or not, and the
// player's choice, which MakeChoice raises as OnMadeChoice.
using System;
using UnityEngine;

public class RPGTalk : MonoBehaviour
{
    public bool isPlaying;

    public event Action<string, int> OnMadeChoice;

    public void MakeChoice(string questionId, int choiceID) => OnMadeChoice?.Invoke(questionId, choiceID);
}
