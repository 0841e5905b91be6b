using UnityEngine;
using UnityEngine.SceneManagement;

public partial class menuScript : MonoBehaviour
{
    public AudioSource Audio;
    public AudioClip button1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void firstLevel()
    {
        SceneManager.LoadScene("tutorialLvl");
    }

    public void Playsounds()
    {
        // Sets the clip before each play, so the source always plays button1.
        Audio.clip = button1;
        Audio.Play();
    }
}
