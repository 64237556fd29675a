using UnityEngine;

public class toWait : Verb
{
   //verb that waits a certain amount of time, then triggers the next verb
   //Verb does not remain active when jumping between scenes 

   public float duration = 3.0f; //time spent waiting
   public Verb[] nextVerbs;
   float timePassed;

   private void Awake() 
   {
      SetAudio();
      // Goes through Conjugate so the timer starts at zero.
      Conjugate();
   }

    // Update is called once per frame
    void Update()
    {
      if(isActive) 
      {
         timePassed += Time.deltaTime;

         if(timePassed >= duration) 
         {
            isActive = false;
            audioS.Stop();
            if(nextVerbs.Length != 0) 
            {
               Activate(nextVerbs);
            }
         }
      }
      
    }

    public override void Conjugate() 
    {
      // Cleared before the base call, so every conjugation restarts the full wait.
      timePassed = 0;
      base.Conjugate();
    }
}
