using UnityEngine;

/// <summary>
/// A blood splat left where a shot hit. Initialize places it: a background splat draws behind
/// the level art.
/// </summary>
public class Splat : MonoBehaviour
{
    public enum SplatLocation
    {
        Background
    }

    private const int BackgroundSortingOrder = -1;

    /// <summary>
    /// Sets the sorting order of the sprite on this object for the given location.
    /// </summary>
    public void Initialize(SplatLocation location)
    {
        if (location == SplatLocation.Background)
        {
            GetComponent<SpriteRenderer>().sortingOrder = BackgroundSortingOrder;
        }
    }
}
