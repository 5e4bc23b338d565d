/// <summary>
/// Four values, 0 to 3 as declared; Normal is the default.
/// </summary>
public enum CarDirection { Normal, Right, Left, Static }
