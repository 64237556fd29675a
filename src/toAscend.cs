/*
 * While active, raises the object by rate units per second each physics step; once y reaches
 * maxHeight it stops, halts the audio and activates triggeredVerbs if any are set.
 */
using UnityEngine;

public class toAscend : Verb
{
    //Moves objects up to a point controlled by a rate
   public float rate = 1;
   public float maxHeight = 20;
   public Verb[] triggeredVerbs;

   private void Awake() 
   {
      SetAudio();
   }


   void FixedUpdate()
    {
      if(isActive) 
      {
      transform.position += Vector3.up * rate * Time.deltaTime;

      if(transform.position.y >= maxHeight)
      {
            isActive = false;
            audioS.Stop();
            if(triggeredVerbs.Length != 0) 
            {
                Activate(triggeredVerbs);
            }

      }
      }
    }
}
