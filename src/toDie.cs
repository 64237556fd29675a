using UnityEngine;

public class toDie : Verb
{
   //activates the next verbs and then destroys the object

   public Verb[] triggeredVerbs;

    // Update is called once per frame
    void Update()
   {

      if(isActive)
      {
         // Verbs start before Destroy, which only takes effect at frame end.
         Activate(triggeredVerbs);

         Destroy(gameObject);
      }
      
   } 
}
