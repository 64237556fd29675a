/*
 * Spawns child once per activation at an offset from this object, then hands control to
 * triggeredVerbs.
 */
using UnityEngine;

public class toBirth : Verb
{
   //verb that spawns an object
   public GameObject child;
   public Vector3 relativeLocationChild;
   public bool destroyOnBirth;
   public Verb[] triggeredVerbs;

   private void Awake() 
   {
      SetAudio();

      isActive = false;
   }

    // Update is called once per frame
    void Update()
    {
      if(isActive) 
      {
         Instantiate(child, transform.position + relativeLocationChild, Quaternion.identity);

         if(destroyOnBirth)
         {
            // Destroy takes effect after the frame, so the lines below still run and the triggered
            // verbs still fire.
            Destroy(gameObject);
         }


         isActive = false;
         audioS.Stop();
         Activate(triggeredVerbs);
      }
    }
}
