using UnityEngine;
using UnityEngine.SceneManagement;

public class midia2 : MonoBehaviour
{
   
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        // Any trigger contact quits the application; this has no effect in the editor.
        Application.Quit();
    } 
}
