/*
 * While active, lowers the object by rate units per second each physics step until y is at or
 * below minHeight, then stops the audio, deactivates and activates nextVerbs if the array is not
 * empty.
 */
using UnityEngine;

public class toDescend : Verb
{
    //Descends an object at a constant rate to a minimum height
   public float rate = 1;
   public float minHeight = -20;
   public Verb[] nextVerbs;
   Rigidbody rb;
    

   private void Awake() 
   {
      SetAudio();
   }

   void FixedUpdate()
    {
      if(isActive) 
      {
            transform.position -= Vector3.up * rate * Time.deltaTime;

            if(transform.position.y <= minHeight)
            {
               audioS.Stop();
               isActive = false;
               if(nextVerbs.Length != 0)
               {
                  Activate(nextVerbs);
               }
            }
      }
    }
}
