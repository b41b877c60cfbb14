/// <summary>
/// The nanny rescue event. It happens once when the player enters its trigger and is recorded in
/// the saved list, so a loaded game shows it done, as OrionScare does.
/// </summary>
public class NannyScript : OrionScare
{
}
