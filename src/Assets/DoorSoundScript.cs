using UnityEngine.SceneManagement;
using UnityEngine.AI;
using UnityEngine;


public class DoorSoundScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Has no body, so calling it plays nothing and changes nothing.
    /// </summary>
    public void doorSounds()
    {
        
    }
}
