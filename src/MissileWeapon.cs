/*
 * Turns an object toward a target and fires along its local right axis. For an enemy weapon, Start
 * finds the object tagged "Player" as the target. Each frame Update rotates toward the target,
 * casts a ray 100 units forward and calls Fire when the ray hits the player and the reload time is
 * up. Fire records the shot time and spawns a pushed projectile only for the Projectile type; the
 * other types just record the time.
 */
using UnityEngine;

public class MissileWeapon : MonoBehaviour
{

    public bool isPlayerWeapon;


    public bool autoFire = true;
    public bool autoTrack = true;
    public Transform target;
    public int weaponDamage = 5;
    public float reloadTime = 1.0f;   
    public float delayBeforeShot = 0.5f;
    public float rotationSpeed = 100.0f;
    public Transform muzzlePoint;


    /// <summary>
    /// Starting at negative infinity lets the first qualifying hit fire at once.
    /// </summary>
    private float _timeOfLastShot = float.NegativeInfinity;


    public GlobalTypes.MissileWeaponType missileWeaponType;

    public GameObject muzzleFlashEffect;
    public GameObject impactEffect;
    private PlayerStatus _playerStatus;


    private bool delayTracking;

    public GameObject projectile;
    public float projectileForce;
    // Start is called before the first frame update
    void Start()
    {
        if (!isPlayerWeapon)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;

            _playerStatus = target.gameObject.GetComponent<PlayerStatus>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (autoTrack)
        {
            // For a player weapon, target must be assigned in the Inspector, since LookAt2D reads
            // target.position.
            if (!delayTracking)
                LookAt2D(target);
        }

        if (autoFire)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.right), 100f);

            //ray cast to enemy
            if (hit)
            {
                // This matches the GameObject name exactly, not the tag used in Start. A hit fires
                // once reloadTime has passed since the last shot.
                if (hit.collider.gameObject.name == "Player" && Time.time >= _timeOfLastShot + reloadTime)
                {
                    Fire();
                }
            }
        }
    }


    public void Fire()
    {
        _timeOfLastShot = Time.time;

        if (missileWeaponType == GlobalTypes.MissileWeaponType.Projectile)
        {
            GameObject projectileIns = Instantiate(projectile, muzzlePoint.position, transform.rotation);
            // The spawned prefab must carry a Rigidbody2D; the force is applied along the weapon's
            // facing.
            projectileIns.GetComponent<Rigidbody2D>().AddForce(transform.TransformDirection(Vector2.right)*projectileForce);
                
            return;
        }

        if (missileWeaponType == GlobalTypes.MissileWeaponType.SelfPropelledProjectile)
            return;

        if (missileWeaponType == GlobalTypes.MissileWeaponType.SingleShot)
            return;

        if (missileWeaponType == GlobalTypes.MissileWeaponType.BurstShot)
            return;
    }

    void LookAt2D(Transform target)
    {

        Vector3 vectorToTarget = target.position - transform.position;
        // Gets the angle from the x-axis to the target; a target offset of (1, 1) gives 45 degrees
        // about Z.
        Quaternion qt = Quaternion.AngleAxis(Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg, Vector3.forward);

        // Slerp clamps t to 1, so with rotationSpeed 100 any frame time over 0.01 s snaps straight
        // to the target angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, qt, Time.deltaTime* rotationSpeed);


    }
}
