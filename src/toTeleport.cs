using UnityEngine;

public class toTeleport : Verb
{
   //teleports an object to a certain location and then triggers the next verb

   public Vector3 targetPos;
   public Vector3 pastPos;
   public bool twoWayTeleporting;
   public Verb[] triggeredVerbs;

   private void Awake() 
   {
      SetAudio();
   }

    void Update() 
   {
      if(isActive)
      {
         if(twoWayTeleporting)
         {
            // Each activation swaps ends: at A with targetPos B, it moves to B and targetPos
            // becomes A.
            pastPos = transform.position;
            transform.position = targetPos;
            targetPos = pastPos;
         }
         else
         {
            transform.position = targetPos;
         }
         isActive=false;
         audioS.Stop();
         Activate(triggeredVerbs);
      }
   }
      
}
