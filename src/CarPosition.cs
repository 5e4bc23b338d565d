/// <summary>
/// Three values, 0 to 2 as declared; Left is the default.
/// </summary>
public enum CarPosition { Left, Center, Right }
