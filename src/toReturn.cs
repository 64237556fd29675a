/*
 * Records the starting position and rotation in Awake; while active, moves back at returnRate
 * units per second and rotates back at 30 times that in degrees (5 gives 150 degrees per second).
 * Only when both are reached does it stop, halt the audio and activate nextVerbs.
 */
using UnityEngine;

public class toReturn : Verb
{
   //verb that returns an object to its original spot.

   public float returnRate = 5;
   public Verb[] nextVerbs;

   float startTime;
   Vector3 startingPosition;
   Quaternion startingRotation;

   private void Awake() 
   {
      SetAudio();
      startingPosition = transform.position;
      startingRotation = transform.rotation;
      isActive = false;
   }

   void Update()
   {
      if(isActive)
      {
      float step = returnRate * Time.deltaTime;
      transform.position = Vector3.MoveTowards(transform.position, startingPosition, step);
      transform.rotation = Quaternion.RotateTowards(transform.rotation, startingRotation, 30f*step);
      if(transform.position == startingPosition && transform.rotation == startingRotation)
      {
         isActive = false;

         audioS.Stop();
         Activate(nextVerbs);
      }
      }
   }
}
