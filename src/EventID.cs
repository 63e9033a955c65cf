/// <summary>
/// Identifiers for movement, press, attack, double-check and game-over events.
/// </summary>
public enum EventID
{
    None,
    OnMoveUP,
    OnMoveDown,
    OnMoveLeft,
    OnMoveRight,
    OnUpPress,

    OnBoxing,
    OnKicking,
    OnCheckDouble,

    OnGameOver
}
