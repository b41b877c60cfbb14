/// <summary>
/// The village scare. It plays once when the player enters its trigger and is recorded in the
/// saved list, as OrionScare does.
/// </summary>
public class ScareVillage : OrionScare
{
}
