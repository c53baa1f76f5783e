/*
 * Holds the text component of a chat bubble and sets its text through Init.
 */
using UnityEngine;
using TMPro;

public class CharacterChatBubble : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI myText;

    public void Init(string text)
    {
        myText.text = text;
    }

}
