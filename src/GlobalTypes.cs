/// <summary>
/// Shared enums: what the player stands on, which effector zone acts on the player, and how a
/// missile weapon fires.
/// </summary>
public class GlobalTypes
{
    public enum GroundType
    {
        None,
        LevelGeometry,
        OneWayPlatform,
        MovingPlatform,
        CollapsablePlatform
    }

    public enum EffectorType
    {
        None,
        Ladder,
        TractorBeam,
        FloatZone
    }

    public enum MissileWeaponType
    {
        Projectile,
        SelfPropelledProjectile,
        SingleShot,
        BurstShot
    }
}
