using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the Twitch channel names that CharacterPool gives to new recruits; an empty list keeps
/// the generated names.
/// </summary>
public class GetTwitchChannelNames : MonoBehaviour
{
    private static GetTwitchChannelNames _twitchNames;

    [SerializeField]
    private List<string> channelNames = new List<string>();

    /// <summary>
    /// Null when the scene has none; CharacterPool checks.
    /// </summary>
    public static GetTwitchChannelNames Instance
    {
        get
        {
            if (_twitchNames == null)
            {
                _twitchNames = FindObjectOfType<GetTwitchChannelNames>();
            }
            return _twitchNames;
        }
    }

    private void Awake()
    {
        _twitchNames = this;
    }

    public List<string> GetTwitchNames
    {
        get { return channelNames; }
    }
}
