/*
 * While active, turns the object's forward toward target by at most speed radians per second,
 * aiming at the normalized direction each frame. With constant set, it keeps tracking the target
 * indefinitely; otherwise, once it faces the target closely enough, it deactivates, stops the
 * audio and activates nextVerbs.
 */
using UnityEngine;

public class toFace : Verb
{
   public float speed = 1.0f;
   public Transform target;
   public bool constant;
   public Verb[] nextVerbs;

   private void Awake() 
   {
      SetAudio();
   }

   void Update() 
   {
      if(isActive) 
      {
         float step = Time.deltaTime * speed;
         Vector3 lookDirection = Vector3.Normalize(target.position - transform.position);
         Vector3 newDirection = Vector3.RotateTowards(transform.forward, lookDirection, step, 0f);
         transform.rotation = Quaternion.LookRotation(newDirection);

         if(!constant) 
         {
            // A reached facing can give a dot just under 1 in float (0.99999994), so 1 is not required.
            if(Vector3.Dot(transform.forward, lookDirection) >= 0.99999f) 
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
}
