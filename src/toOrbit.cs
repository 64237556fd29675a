using UnityEngine;

public class toOrbit : Verb
{
   //Object rotates around target at a given speed
   //after a set amount of time, a new Verb is triggered
   public Transform target;
   public Vector3 axis = Vector3.up;
   public float speed = 10.0f;
   public float duration;
   public Verb[] triggeredVerbs;
   float timeRunning;


   private void Awake() 
   {
      SetAudio();
      timeRunning = 0; 
   }
    // Update is called once per frame
    void Update()
    {
      if(isActive) 
      {
         // speed is degrees per second; RotateAround also turns the object about the axis.
         transform.RotateAround(target.position, axis, speed * Time.deltaTime);
         timeRunning += Time.deltaTime;
         // A zero duration still orbits for one frame.
         if(timeRunning > duration)
         {
            isActive = false;
            audioS.Stop();
            Activate(triggeredVerbs);
         }
      }
    }

    public override void Conjugate() 
    {
      // Cleared before the base call, so every activation orbits for the full duration.
      timeRunning = 0;
      base.Conjugate();
    }
}
