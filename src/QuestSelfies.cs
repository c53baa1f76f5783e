/*
 * Moves a camera rig with keys and the mouse, jumps it between path nodes, and saves PNG
 * screenshots of the main camera. The transformer object carries translation, while rotatorX and
 * rotatorY carry pitch and yaw. pathNodePos indexes PathNodes and also goes into saved filenames.
 * Update reads input each frame, and Capture hides the canvas, renders offscreen at screen size
 * and writes the file under persistentDataPath.
 */
using System.IO;
using UnityEngine;

//allows standard camera pose controls

public class QuestSelfies : MonoBehaviour
{
	//Classic Manipulators, and object to move all manipulation onto
	public GameObject transformer;
	public GameObject rotatorY;
	public GameObject rotatorX;
	public GameObject Camera1;

	public GameObject[] PathNodes;
	int pathNodePos;

	public GameObject Canvas;

	// Use this for initialization
	void Start()
	{
		//folder making
		System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/QuestSnapShots");

		// pathNodePos starts at zero, so the rig begins at the first node, and PathNodes needs at
		// least one entry.
		transformer.transform.position = PathNodes[pathNodePos].transform.position;
	}


	//Controller and key controller
	void Update()
	{
		// Turns the canvas back on every frame, undoing the hide done by Capture.
		Canvas.SetActive(true);
		//Movement controls
		if (Input.GetKey("w"))
		{
			transformer.transform.position += new Vector3(0.0f, 0.0f, 1.0f) * Time.deltaTime;
		}
		if (Input.GetKey("a"))
		{
			transformer.transform.position += new Vector3(-1.0f, 0.0f, 0.0f) * Time.deltaTime;
		}
		if (Input.GetKey("s"))
		{
			transformer.transform.position += new Vector3(0.0f, 0.0f, -1.0f) * Time.deltaTime;
		}
		if (Input.GetKey("d"))
		{
			transformer.transform.position += new Vector3(1.0f, 0.0f, 0.0f) * Time.deltaTime;
		}

		//Mouse Controls
		if (Input.GetKey(KeyCode.LeftAlt))
		{
			rotatorX.transform.Rotate(Input.GetAxis("Mouse Y"), 0, 0);
			rotatorY.transform.Rotate(0, -Input.GetAxis("Mouse X"), 0);
			transformer.transform.position += new Vector3(0, Input.GetAxis("Mouse ScrollWheel"), 0);
		}

		if (Input.GetKeyDown(KeyCode.Return))
		{
			Capture();
		}

		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			// Wraps forward: with three nodes, index 2 advances to 0.
			pathNodePos++;
			if (pathNodePos >= PathNodes.Length)
			{
				pathNodePos = 0;
			}

			transformer.transform.position = PathNodes[pathNodePos].transform.position;
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			// Stepping back from 0 wraps to the last node.
			pathNodePos--;
			if (pathNodePos < 0)
			{
				pathNodePos = PathNodes.Length-1;
			}

			transformer.transform.position = PathNodes[pathNodePos].transform.position;
		}
	}
	void Capture()
	{
		// Hidden before rendering so the UI is left out of the saved image.
		Canvas.SetActive(false);
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		Camera.main.targetTexture = rt;
		Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
		Camera.main.Render();
		RenderTexture.active = rt;
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// Returns the camera to on-screen output and clears the active target before the temporary
		// texture is destroyed.
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		byte[] bytes = screenShot.EncodeToPNG();
		Destroy(screenShot);
		string filename = Application.persistentDataPath + "/QuestSnapShots/Image " + pathNodePos+"_" + System.DateTime.Now.TimeOfDay.TotalMinutes.ToString() + ".png";

		System.IO.File.WriteAllBytes(filename, bytes);
	}
}
