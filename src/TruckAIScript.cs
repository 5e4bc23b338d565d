/// <summary>
/// Traffic AI of the truck: Car2AIScript's driving, lane change, blinking and blow-up.
/// </summary>
public class TruckAIScript : Car2AIScript
{
}
