/// <summary>
/// Four values, 0 to 3 as declared; RUNNING is the default.
/// </summary>
public enum GameStates { RUNNING, PAUSED, OVER, LOADING }
