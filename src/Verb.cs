using UnityEngine;

public class Verb : MonoBehaviour
{
   //base of every verb: a verb works while active and hands on to its next verbs when done
   public bool isActive; //set in the Inspector to start a chain's first verb

   protected AudioSource audioS;

   //finds the object's AudioSource, adding one where there is none
   protected void SetAudio()
   {
      audioS = GetComponent<AudioSource>();
      if(audioS == null)
      {
         audioS = gameObject.AddComponent<AudioSource>();
      }
   }

   //puts the verb to work
   public virtual void Conjugate()
   {
      isActive = true;
      if(audioS != null)
      {
         audioS.Play();
      }
   }

   protected void Activate(Verb[] verbs)
   {
      foreach(Verb verb in verbs)
      {
         verb.Conjugate();
      }
   }

   protected void Deactivate(Verb[] verbs)
   {
      foreach(Verb verb in verbs)
      {
         verb.isActive = false;
      }
   }
}
