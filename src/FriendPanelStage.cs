/// <summary>
/// Steps of the friend part of the post-adventure panel.
/// </summary>
public enum FriendPanelStage
{
    CurrentFriend,
    NewFriend,
    EndStage
}
