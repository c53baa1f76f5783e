using UnityEngine;

public class SelectableObject : MonoBehaviour {

	//this wil be an array containing all the meshes and bones that we'll apply a material to
	public GameObject[] visualObjects;

	//Colours and mats
	public Material SelectedMat;
	public Material NormalMat;
	
	//The function will pass to an object, the physics detects a collision
	public void Selected()
	{
		foreach(GameObject g in visualObjects)
		{
			// Every entry in visualObjects needs a Renderer component.
			g.GetComponent<Renderer>().material = SelectedMat;
		}

		//Layer changed to avoid re-hit
		gameObject.layer = LayerMask.NameToLayer("Selected");
	}

	public void Deselected()
	{
		foreach (GameObject g in visualObjects)
		{
			g.GetComponent<Renderer>().material = NormalMat;
		}

		// Going back to Movable lets the selection raycast hit it again. The layer must exist.
		gameObject.layer = LayerMask.NameToLayer("Movable");
	}
}
