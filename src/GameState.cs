/// <summary>
/// Which screen GameCore.CurrentState marks: the lobby, the slots, or Unknown.
/// </summary>
public enum GameState
{
    Lobby,
    Slots,
    Unknown
}
