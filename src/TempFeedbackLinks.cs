/*
 * Each public method opens a fixed web form in the platform's browser through Application.OpenURL.
 */
using UnityEngine;

public class TempFeedbackLinks : MonoBehaviour
{
	public void OpenFeedbackForm()
	{
		Application.OpenURL("https://forms.example/feedback");
	}

    public void OpenBugForm()
    {
        Application.OpenURL("https://forms.example/bug-report");
    }
    
}
