using UnityEngine;

public class toTouch : Verb
{
    //checks to see if an object has collided with a noun
    public Verb[] triggeredVerbs;

    private void OnTriggerEnter(Collider other)
    {
      if(isActive) 
      {
         Activate(triggeredVerbs);

         // Cleared after firing, so only the first contact triggers the verbs.
         isActive=false;
      }
    }
}
