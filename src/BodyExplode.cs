/*
 * When a bullet trigger tagged BulletHandGun, BulletShootGun or BulletRifle enters, the object
 * swaps its intact visual for its destroyed one. It also spawns itemPreFab, turns off its box
 * collider, adds one to GameManager.Instance.SplatterCounter and plays a blood sound through the
 * AudioManager found in Start. Each hit also places a splat prefab and particles where a ray from
 * the main camera through the mouse position meets a 2D collider.
 */
using UnityEngine;

public class BodyExplode : MonoBehaviour
{

    public bool itemIsBroken;
    public GameObject itemPreFab;
    public GameObject itemObject;
    public GameObject itemObjectDestroyed;
    public ParticleSystem splatParticles;
    public GameObject splatPrefab;
    public Transform splatHolder;
    private BoxCollider2D _boxCollider;
    private AudioManager am;

    // Start is called before the first frame update
    void Start()
    {
        itemObject.SetActive(true);
        itemObjectDestroyed.SetActive(false);
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        // Start needs a scene object named "AudioManager" with an AudioManager component, because
        // Exploding plays sound through am.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Exploding()
    {
        // CastRay runs before the broken check, so every call places a splat, even when the item
        // is already broken.
        CastRay();
        if (itemIsBroken == false) {
            Instantiate(itemPreFab, transform.position, transform.rotation);
            itemObject.SetActive(false);
            itemObjectDestroyed.SetActive(true);
            // With its box collider off, the object stops taking part in further trigger contacts
            // through that collider.
            _boxCollider.enabled = false;
            GameManager.Instance.SplatterCounter++;
            am.bloodSplatter1();
        } else if (itemIsBroken) {
             return;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "BulletHandGun") {
            Exploding();
            // itemIsBroken is set only after Exploding returns, so the first hit still sees false
            // and does the swap.
            itemIsBroken = true;
        }
        if (collider.tag == "BulletShootGun") {
            Exploding();
            itemIsBroken = true;
        }
        if (collider.tag == "BulletRifle") {
            Exploding();
            itemIsBroken = true;
        } 
    }
    private void CastRay() {
        // GetRayIntersection returns the first 2D collider along the ray, and rayHit.collider is
        // null when the ray meets nothing.
        RaycastHit2D rayHit = Physics2D.GetRayIntersection (Camera.main.ScreenPointToRay(Input.mousePosition));
        if (rayHit.collider != null)
        {
            var g = Instantiate(splatPrefab, rayHit.point, Quaternion.identity);
            g.transform.SetParent(splatHolder, worldPositionStays: true);
            // s is only used when the hit collider is tagged BG, where Initialize receives the
            // Background location.
            var s = g.GetComponent<Splat>();

            splatParticles.transform.position = rayHit.point;
			splatParticles.Play();

			// override background collision
			if (rayHit.collider.gameObject.CompareTag("BG"))
			    s.Initialize(Splat.SplatLocation.Background);
        }
    }
}
