using UnityEngine;

public class toHold : Verb
{
   //activates verbs while something stays inside the trigger


   public Verb[] triggeredVerbs;

   /// <summary>
   /// Every collider that enters starts the verbs; no count of occupants is kept.
   /// </summary>
   private void OnTriggerEnter(Collider other)
   {
      if(isActive)
      {
         Activate(triggeredVerbs);

      }
   }

   /// <summary>
   /// Any single exit stops the verbs, even while other colliders remain inside.
   /// </summary>
   private void OnTriggerExit(Collider other)
   {
      if(isActive)
      {
         Deactivate(triggeredVerbs);
      }
   }
}
