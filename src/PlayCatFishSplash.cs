using UnityEngine;

/*
This class is only for the splat of a character gambling and lying. 
*/
public class PlayCatFishSplash : MonoBehaviour
{

    /// <summary>
    /// Plays the liar sound.
    /// </summary>
    public void PlayCatfishedAudio()
    {
        AudioManager.Instance.Liar();
    }
}
