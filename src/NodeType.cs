/// <summary>
/// Kind of a path node, from the type code of its header (1, 2, 3). Filler is the zero value, so
/// a filler quest, which never stores its node type, reads as a filler.
/// </summary>
public enum NodeType
{
    PathFillerQuest,
    PathStoryQuest,
    PathFinalQuest
}
