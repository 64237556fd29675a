using UnityEngine;

public class toStop : Verb
{
   //this verb stops other verbs by just disabling them.

   public Verb[] triggeredVerbs;

    // Update is called once per frame
    void Update()
    {
      if(isActive) 
      {
         // Clears itself first so the stop runs once per activation.
         isActive = false;
         Deactivate(triggeredVerbs);
      }
    }
}
