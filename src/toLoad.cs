using UnityEngine;
using UnityEngine.SceneManagement;


public class toLoad : Verb
{
   //used to load the next scene

   public string nextScene;
    
    // Update is called once per frame
    void Update() 
    {
      if(isActive)
      {
         // nextScene must name a scene included in the build settings.
         SceneManager.LoadScene(nextScene);
      }
    }
}
