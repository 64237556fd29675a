using UnityEngine;

public class toSpawn : Verb
{
   //Spawns a new game object at a certain position 

   public GameObject theCreated; //what is spawned
   public Vector3 spawnPoint; //where it spawns
   public bool destroyOnBirth;
   public Verb[] triggeredVerbs;

   private void Awake() 
   {
      SetAudio();
      isActive = false;
   }
    // Update is called once per frame
    void Update()
    {
      if(isActive) 
      {
         // spawnPoint is a world position, not an offset from this object.
         Instantiate(theCreated, spawnPoint, Quaternion.identity);

         if(destroyOnBirth)
         {
            // Destroy is deferred to frame end, so the chain below still runs.
            Destroy(gameObject);
         }

         isActive = false;
         audioS.Stop();
         Activate(triggeredVerbs);
      }
    }
}
