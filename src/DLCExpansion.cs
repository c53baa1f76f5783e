/*
 * Accepts an asset bundle in its constructor, but keeps nothing from it and has no other members.
 */
using UnityEngine;
public class DLCExpansion
{
    public DLCExpansion(AssetBundle myBundle)
    {

    }
}
