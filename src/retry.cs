using UnityEngine;
using UnityEngine.SceneManagement;

public class retry : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button reloads the main scene on the first frame it is down.
        if(Input.anyKeyDown)
        {
            SceneManager.LoadScene("SampleScene");
        }    
    }
}
