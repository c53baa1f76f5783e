/*
 * Central sound player: other scripts reach one shared AudioManager through Instance and call one
 * named method per game event. Each of those methods hands one inspector-assigned clip to
 * PlayAudioClip or PlayAudioClipSecondary. Those two helpers put the clip on their own AudioSource
 * and start it, or log an error when the clip slot is empty. Music sits on a third source, and
 * only its volume is changed here. Start settles which instance is current and loads the saved
 * volumes into the settings window; UpdateVolumeSettings writes the current volumes back under the
 * same two keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Three separate sources let sounds overlap: a clip started on one source leaves whatever the
    /// other two are playing untouched.
    /// </summary>
    [SerializeField]
    AudioSource musicAudioSource;
    [SerializeField]
    AudioSource sfxAudioSource;
    /// <summary>
    /// Plays hover sounds and the Secondary variants so they can sound over the main effect source.
    /// ChangeSfxVolume keeps its volume equal to sfxAudioSource.
    /// </summary>
    [SerializeField]
    AudioSource secondarysfxAudioSource;

    [Space(5)]
    [Header("General")]
    [SerializeField]
    AudioClip hoverOverClickable;
    [SerializeField]
    AudioClip walk;

    [Space(5)]
    [Header("Tavern")]
    [SerializeField]
    AudioClip clickOnQuestBoard;
    [SerializeField]
    AudioClip upgradeTavern;
    [SerializeField]
    AudioClip basicClick;
    [SerializeField]
    AudioClip locked;
    [SerializeField]
    AudioClip opened;

    [Space(5)]
    [Header("QuestBoardPanel")]

    [SerializeField]
    AudioClip swipeLeftOnQuest;
    [SerializeField]
    AudioClip swipeRightOnQuest;
    [SerializeField]
    AudioClip clickDownOnQuest;

    [SerializeField]
    AudioClip confirmSwipeRightOnQuest;
    [SerializeField]
    AudioClip confirmSwipeLeftOnQuest;

    [Space(5)]
    [Header("SwipingPanel")]
    [SerializeField]
    AudioClip clickOnInvitedCharacters;
    [SerializeField]
    AudioClip outOfCharacters;
    [SerializeField]
    AudioClip confirmSwipeLeftOnCharacter;
    [SerializeField]
    AudioClip confirmSwipeRightOnCharacter;
    [SerializeField]
    AudioClip superLikeCharacter;


    [Space(5)]
    [Header("PartyBuildingPanel")]
    [SerializeField]
    AudioClip inviteCharacter;
    [SerializeField]
    AudioClip uninviteCharacter;
    [SerializeField]
    AudioClip confirmParty;
    [SerializeField]
    AudioClip catfished;
    [SerializeField]
    AudioClip startAdventure;
    [SerializeField]
    AudioClip liar;

    [Space(5)]
    [Header("TweetPanel")]

    [SerializeField]
    AudioClip incomingTweet;
    [SerializeField]
    AudioClip encounterTweet;
    [SerializeField]
    AudioClip positiveInteraction;
    [SerializeField]
    AudioClip negativeInteraction;
    [SerializeField]
    AudioClip positiveEncounterResult;
    [SerializeField]
    AudioClip negativeEncounterResult;

    [Space(5)]
    [Header("FinalSpin")]
    [SerializeField]
    AudioClip fillSpinnerUp;
    [SerializeField]
    AudioClip fillSpinnerDown;
    [SerializeField]
    AudioClip spin;
    [SerializeField]
    AudioClip questSuccess;
    [SerializeField]
    AudioClip questFailure;
    [SerializeField]
    AudioClip questBetrayal;
    [SerializeField]
    AudioClip acceptBetrayal;
    [SerializeField]
    AudioClip declineBetrayal;

    [SerializeField]
    AudioClip questBonus;
    [SerializeField]
    AudioClip questEpic;

    [Space(5)]
    [Header("PostAdventurePanel")]
    [SerializeField]
    AudioClip breakUp;
    [SerializeField]
    AudioClip keepFriend;
    [SerializeField]
    AudioClip bribeFriend;
    [SerializeField]
    AudioClip selectNewFriend;
    [SerializeField]
    AudioClip returnToTavern;
    [SerializeField]
    AudioClip friendSuccess;
    [SerializeField]
    AudioClip friendFail;

    /// <summary>
    /// Cache behind Instance and AudioManagerExists. Start overwrites it with each instance that
    /// starts, so it ends up on whichever AudioManager started last.
    /// </summary>
    static AudioManager _audioManager;

    /// <summary>
    /// Pools for random swipe sounds. Each draw indexes with Random.Range(0, Count), whose integer
    /// upper bound is exclusive, so every entry can be picked. Each list needs at least one clip,
    /// or the index throws before the null check in the play helpers is reached.
    /// </summary>
    [SerializeField]
    List<AudioClip> rightSwipeSounds = new List<AudioClip>();
    [SerializeField]
    List<AudioClip> leftSwipeSounds = new List<AudioClip>();

    [Space(5)]
    string musicVolumePref = "musicVol";
    string sfxVolumePref = "sfxVol";

    /// <summary>
    /// Returns the cached instance, or on first use searches the loaded scene for one and caches
    /// it. With none present it logs an error and returns null, so a caller that chains a method
    /// call fails at that call.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            if (_audioManager == null)
            {
                if (FindObjectOfType<AudioManager>() == null)
                {
                    Debug.LogError("Something in the scene is looking for an AudioManager but there is not one set up");
                    return null;
                }
                else
                {
                    _audioManager = FindObjectOfType<AudioManager>();
                    return _audioManager;
                }
            }
            else
            {
                return _audioManager;
            }
        }
    }

    /// <summary>
    /// True only once the cache is set, either by Start or by a successful Instance lookup. Unlike
    /// Instance it never searches the scene, so it reads false while an AudioManager exists but has
    /// neither started nor been looked up.
    /// </summary>
    public static bool AudioManagerExists
    {
        get { return _audioManager != null; }
    }

    void Start()
    {
        // A later AudioManager takes over and destroys the earlier one, which belongs to a scene on
        // its way out (the menu, still loaded while Continue adds the game scene).
        if (_audioManager != null && _audioManager != this)
        {
            Destroy(_audioManager.gameObject);
        }
        _audioManager = this;


        // Saved volumes default to 0.8 when no key exists yet. The two set calls run before
        // SetVolumeSliders, which reads the volumes straight off the music and main effect
        // sources.
        if (SettingsWindow.Exists)
        {
            SettingsWindow.Instance.setMusicVolume(PlayerPrefs.GetFloat(musicVolumePref, 0.8f));
            SettingsWindow.Instance.setSfxVolume(PlayerPrefs.GetFloat(sfxVolumePref, 0.8f));

            SettingsWindow.Instance.SetVolumeSliders(musicAudioSource.volume, sfxAudioSource.volume);
        }
    }

    /// <summary>
    /// Only the music and main effect sources are read. That also covers the secondary source,
    /// because ChangeSfxVolume sets both to the same value.
    /// </summary>
    public void UpdateVolumeSettings()
    {
        PlayerPrefs.SetFloat(musicVolumePref, musicAudioSource.volume);
        PlayerPrefs.SetFloat(sfxVolumePref, sfxAudioSource.volume);
    }

    /// <summary>
    /// Plays a caller-supplied clip on the main effect source. No label is passed, so an empty clip
    /// is reported under the default unknown sender.
    /// </summary>
    public void PlayExternalClip(AudioClip clip)
    {
        PlayAudioClip(clip);
    }

    /// <summary>
    /// Assigning the clip and calling Play restarts the source, so any effect already playing on it
    /// stops. noClipCatch only feeds the error text that names the unset slot.
    /// </summary>
    void PlayAudioClip(AudioClip newClip, string noClipCatch = "unknown sender")
    {
        if (newClip != null)
        {
            sfxAudioSource.clip = newClip;
            sfxAudioSource.Play();
        }
        else
        {
            Debug.LogError("No Audio Clip set for " + noClipCatch + " in the Audio Manager");
        }
    }

    /// <summary>
    /// Same as PlayAudioClip but on the secondary source, so a clip already playing on the main
    /// effect source keeps going.
    /// </summary>
    void PlayAudioClipSecondary(AudioClip newClip, string noClipCatch)
    {
        if (newClip != null)
        {
            secondarysfxAudioSource.clip = newClip;
            secondarysfxAudioSource.Play();
        }
        else
        {
            Debug.LogError("No Audio Clip set for " + noClipCatch + " in the Audio Manager");
        }
    }

    public void ChangeMusicVolume(float newVol)
    {
        musicAudioSource.volume = newVol;
    }
    public void ChangeSfxVolume(float newVol)
    {
        sfxAudioSource.volume = newVol;
        secondarysfxAudioSource.volume = newVol;
    }

    /// <summary>
    /// Runs on the secondary source so that hovering over a button does not cut off the sound of
    /// the last click.
    /// </summary>
    public void HoverOverElements()
    {
        PlayAudioClipSecondary(hoverOverClickable, "HoverOverClickable");
    }

    public void ClickQuestBoard()
    {
        PlayAudioClip(clickOnQuestBoard, "clickOnQuestBoard");
    }
    public void UpgradeTavern()
    {
        PlayAudioClip(upgradeTavern, "upgradeTavern");
    }
    public void BasicClick()
    {
        PlayAudioClip(basicClick, "basicClick");
    }

    public void SwipeLeftOnQuest()
    {
        PlayAudioClip(swipeLeftOnQuest, "SwipeLeftOnQuest");
    }
    public void SwipeRightOnQuest()
    {
        PlayAudioClip(swipeRightOnQuest, "SwipeRightOnQuest");
    }
    public void ClickOnQuestCard()
    {
        PlayAudioClip(clickDownOnQuest, "ClickDownonQuest");
    }

    public void AcceptQuest()
    {
        PlayAudioClip(confirmSwipeRightOnQuest, "ConfirmSwipeRightOnQuest");
    }
    public void RejectQuest()
    {
        PlayAudioClip(confirmSwipeLeftOnQuest, "ConfirmSwipeLeftOnQuest");
    }

    /// <summary>
    /// Swipe left on card
    /// </summary>
    public void SwipeLeftOnCharacter()
    {
        // Picks one clip at random per swipe, so repeated swipes vary; with three clips,
        // Random.Range(0, 3) returns 0, 1 or 2.
        PlayAudioClip(leftSwipeSounds[Random.Range(0,leftSwipeSounds.Count)], "left swipe sounds");
    }
    /// <summary>
    /// Swipe right on Card
    /// </summary>
    public void SwipeRightOnCharacter()
    {
        // Draws from the same pool that SwipeSoundSecondary uses.
        PlayAudioClip(rightSwipeSounds[Random.Range(0,rightSwipeSounds.Count)], "right swipe sounds");
    }

    public void ClickOnInvitedCharacterCard()
    {
        PlayAudioClip(clickOnInvitedCharacters, "ClickOnInvitedCharacters");
    }
    public void OutOfCharactersToInviteSound()
    {
        PlayAudioClip(outOfCharacters, "OutOfCharacters");
    }
    public void ConfirmLikeCharacter()
    {
        PlayAudioClip(confirmSwipeRightOnCharacter, "ConfirmSwipeRightOnCharacter");
    }
    public void ConfirmDislikeCharacter()
    {
        PlayAudioClip(confirmSwipeLeftOnCharacter, "ConfirmSwipeLeftOnCharacter");
    }
    public void SuperLikeCharacter()
    {
        PlayAudioClip(superLikeCharacter, "SuperLikeCharacter");
    }

    public void InviteCharacter()
    {
        PlayAudioClip(inviteCharacter, "InviteCharacter");
    }
    public void UnInviteCharacter()
    {
        PlayAudioClip(uninviteCharacter, "UninviteCharcter");
    }
    public void ConfirmParty()
    {
        PlayAudioClip(confirmParty, "ConfirmParty");
    }
    public void Catfished()
    {
        PlayAudioClip(catfished, "Catfish");
    }
    public void Liar()
    {
        PlayAudioClip(liar, "Liar");
    }

    public void StartAdventure()
    {
        PlayAudioClip(startAdventure, "StartAdventure");
    }

    public void IncomingTweet()
    {
        // PathDisplay.ChoosePath also plays this when a path is picked.
        PlayAudioClip(incomingTweet, "IncomingTweet");
    }
    public void EncounterTweet()
    {
        PlayAudioClip(encounterTweet, "encounterTweet");
    }
    public void PositiveInteraction()
    {
        PlayAudioClip(positiveInteraction, "PositiveInteraction");
    }
    public void NegativeInteraction()
    {
        PlayAudioClip(negativeInteraction, "NegativeInteraction");
    }
    public void PositiveEncounterResult()
    {
        PlayAudioClip(positiveEncounterResult, "PositiveEncoutnerResult");
    }
    public void NegativeEncounterResult()
    {
        PlayAudioClip(negativeEncounterResult, "NegativeEncounterResult");
    }
    public void FillSpinnerUp()
    {
        PlayAudioClip(fillSpinnerUp, "FillSpinnerUp");
    }
    public void FillSpinnerDown()
    {
        PlayAudioClip(fillSpinnerDown, "FillSpinnerDown");
    }

    public void Spin()
    {
        PlayAudioClip(spin, "Spin");
    }
    public void QuestSuccess()
    {
        PlayAudioClip(questSuccess, "QuestSuccess");
    }
    public void QuestFailure()
    {
        PlayAudioClip(questFailure, "QuestFailure");
    }
    public void QuestBetrayal()
    {
        PlayAudioClip(questBetrayal, "QuestBetrayal");
    }
    public void BreakUp()
    {
        PlayAudioClip(breakUp, "BreakUp");
    }
    public void KeepFriend()
    {
        PlayAudioClip(keepFriend, "KeepFriend");
    }
    public void BribeFriend()
    {
        PlayAudioClip(bribeFriend, "BribeFriend");
    }
    public void SelectNewFriend()
    {
        PlayAudioClip(selectNewFriend, "SelectNewFriend");
    }
    public void ReturnToTavern()
    {
        PlayAudioClip(returnToTavern, "ReturnToTavern");
    }
    public void FriendSuccess()
    {
        PlayAudioClip(friendSuccess, "FriendSuccess");
    }
    public void FriendFail()
    {
        PlayAudioClip(friendFail, "FriendFail");
    }

    //Map Unlockables
    public void Locked()
    {
        // MapAndPathSelection.PlayMapLockedAudioClip calls this for a locked map.
        PlayAudioClip(locked, "Locked");
    }
    public void Open()
    {
        PlayAudioClip(opened, "Open");
    }
    public void AcceptBetrayal()
    {
        PlayAudioClip(acceptBetrayal, "AcceptBetrayal");
    }
    public void DeclineBetrayal()
    {
        PlayAudioClip(declineBetrayal, "DeclineBetrayal");
    }
    public void Walk()
    {
        PlayAudioClip(walk, "Walk");
    }


    public void QuestBonus()
    {
        PlayAudioClip(questBonus, "QuestBonus");
    }
    public void QuestEpic()
    {
        PlayAudioClip(questEpic, "QuestEpic");
    }
    //Secondary Audio Source
    public void SwipeSoundSecondary()
    {
        // Plays a random right-swipe clip on the secondary source, so it can sound together with a
        // clip already on the main source.
        PlayAudioClipSecondary(rightSwipeSounds[Random.Range(0, rightSwipeSounds.Count)], "SwipeSoundSecondary");
    }
    public void BasicClickSecondary()
    {
        // Same clip as BasicClick but on the secondary source, so a click does not stop the main
        // effect.
        PlayAudioClipSecondary(basicClick, "BasicClickSecondary");
    }
}
