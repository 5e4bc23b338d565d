/// <summary>
/// Traffic AI of the first car model: Car2AIScript's driving, lane change, blinking and blow-up.
/// </summary>
public class Car1AIScript : Car2AIScript
{
}
