using UnityEngine;

public class toApproach : Verb
{
   //when is active, approaches an object at a constant speed
   //once intersection with object a new verb is activated
   public float speed = 1.0f;
   public Vector3 targetPos;
   public Verb[] nextVerbs;

   private void Awake() 
   {
      SetAudio();
   }

   void Update() 
   {
      if(isActive) 
      {
         // speed is units per second, scaled by frame time.
         float step = Time.deltaTime * speed;

         transform.position = Vector3.MoveTowards(transform.position, targetPos, step);

         // MoveTowards lands exactly on targetPos once within one step, so this equality is
         // reached.
         if(transform.position == targetPos)
         {
            isActive=false;
            audioS.Stop();
            if(nextVerbs.Length != 0) 
            {
               Activate(nextVerbs);
            }
         }
      }
   }
}
