using UnityEngine;

public class SelfieCam : MonoBehaviour {

    //temp code to make a camera always look at the movable asset
    public GameObject LookOBJ;

	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        //x,y,z
        transform.LookAt(LookOBJ.transform.position);

    }
    
}
