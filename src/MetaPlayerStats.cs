using UnityEngine;
using Common;
using TMPro;
using UnityEngine.UI;

public class MetaPlayerStats : MonoBehaviour
{
    static MetaPlayerStats _metaPlayerStats;

    [SerializeField]
    TextMeshProUGUI playerGems;

    [SerializeField]
    TextMeshProUGUI playerExp;

    [SerializeField]
    TextMeshProUGUI playerLevel;

    [SerializeField]
    Image expBar;

    public static MetaPlayerStats Instance
    {
        get
        {
            if (_metaPlayerStats == null)
            {
                if (FindObjectOfType<MetaPlayerStats>() != null)
                {
                    _metaPlayerStats = FindObjectOfType<MetaPlayerStats>();
                    return _metaPlayerStats;
                }
                else
                {
                    Debug.LogError("Unable to find meta player stats");
                    return null;
                }
            }
            return _metaPlayerStats;
        }
    }
    private void Awake()
    {
        // The newest instance always replaces the cached one.
        _metaPlayerStats = this;
    }

    public void Init(GameSave myData)
    {
        playerGems.text = myData.getCurrentGems.ToString();
        CalculateLevel(myData.getXP);
    }

    private void CalculateLevel(int exp)
    {
        // Level may be fractional; only its integer part picks the bracket for the bar.
        float level = MetaGameValues.GetLevelFromExp(exp);

        playerLevel.text = "Lvl: " + level;
        playerExp.text = exp.ToString();


        // Before this get the "Integer level" of who we're at now
        int curLevel = Mathf.FloorToInt(level);

        // Now get when this level begins
        float curLevelExp = MetaGameValues.GetExpFromLevel(curLevel);
        // And get when the exp begins for the next level
        float targetNextLevel = MetaGameValues.GetExpFromLevel(curLevel + 1);

        // Dif = When we start in the level, to when next starts
        float expDif = targetNextLevel - curLevelExp;

        // Delta = From where we are at, to where the next level starts
        float delta = exp - curLevelExp;

        // this is a percent of where we are in the level
        float percent = delta / expDif;

        expBar.fillAmount = percent;
    }
}
