/*
 * Editor asset for one trophy. The id, sprite and 3D prefab are set on the asset, while name,
 * category and description come from a TrophyData that SetData must supply before those getters
 * are read, because a null myData throws.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Trophy", menuName = "Trophies/Trophy", order = 1)]
public class Trophy : ScriptableObject
{
    private TrophyData myData;

    [SerializeField]
    private GameObject my3dObject;

    [SerializeField]
    private Sprite myImage;

    [SerializeField]
    private string myId = string.Empty;

    public void SetData(TrophyData incData)
    {
        myData = incData;
    }

    #region getters

    public string getId { get { return myId; } }

    public string getName { get { return myData.getName; } }

    public string getCatagory { get { return myData.getCatagory; } }

    public string getDescription { get { return myData.getDescription; } }

    public Sprite getImage { get { return myImage; } }

    public GameObject getPrefab { get { return my3dObject; } }

    #endregion
}
