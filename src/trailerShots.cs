/*
 * Creates a folder named from the current time of day in minutes at start. Whenever the SnapShot
 * flag becomes true, it renders the main camera offscreen at screen size and writes a PNG named
 * from imgName into that folder.
 */
using UnityEngine;

public class trailerShots : MonoBehaviour {

	public bool SnapShot;
	public string imgName;

	string folderName = string.Empty;

	void Start () {

		folderName = "/" + System.DateTime.Now.TimeOfDay.TotalMinutes.ToString();
		System.IO.Directory.CreateDirectory(Application.persistentDataPath + folderName);
	}
	
	// Update is called once per frame
	void Update () {
		if (SnapShot)
		{
			Capture();
			// Cleared after one capture, so setting the flag once yields a single image.
			SnapShot = false;
		}
	}

	void Capture()
	{
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		Camera.main.targetTexture = rt;
		Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
		Camera.main.Render();
		RenderTexture.active = rt;
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		byte[] bytes = screenShot.EncodeToPNG();
		Destroy(screenShot);
		// Reusing the same imgName overwrites the earlier file in this folder.
		string filename = Application.persistentDataPath + folderName + "/Image " + imgName + ".png";

		System.IO.File.WriteAllBytes(filename, bytes);
	}

}
