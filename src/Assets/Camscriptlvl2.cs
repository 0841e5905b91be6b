/*
 * Each frame, a LeftShift press toggles the camera's x between -24.7 and 18.8 while y and z stay
 * unchanged; inaltdimension records which side is current.
 */
using UnityEngine;

public partial class Camscriptlvl2 : MonoBehaviour
{
    bool inaltdimension;
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        camtracker();
    }



  public  void camtracker()
    {
        // GetKeyDown fires once per press, so one press gives exactly one move, however long the
        // key is held.
        if (Input.GetKeyDown(KeyCode.LeftShift) == true &&  inaltdimension == false)    
        {
            Vector3 NewPos = transform.position;
            NewPos.x = -24.7f;
            transform.position = NewPos;
            inaltdimension = true;
        }
        else if  (Input.GetKeyDown(KeyCode.LeftShift) == true  )
        {
                  Vector3 NewPos = transform.position;
            NewPos.x = 18.8f;
            transform.position = NewPos; 
            inaltdimension = false;
        }      
    }
}
