/*
 * Parses one '^'-separated trophy record into id, name, category and description, taken from the
 * first four fields in that order. A record with fewer than four fields throws
 * IndexOutOfRangeException, and extra fields are ignored.
 */
using UnityEngine;

public class TrophyData
{
    private string myName = string.Empty;
    private string myDescription = string.Empty;
    private string myCatagory = string.Empty;
    private string myId = string.Empty;

	public TrophyData(string myData)
    {
        string[] splitData = myData.Split('^');

        myId = splitData[0];
        myName = splitData[1];
        myCatagory = splitData[2];
        myDescription = splitData[3];
    }

    #region Getters
    public string getId { get { return myId; } }

    public string getName { get { return myName; } }

    public string getCatagory { get { return myCatagory; } }

    public string getDescription { get { return myDescription; } }
    #endregion
}
