using UnityEngine;

/// <summary>
/// Scare at Orion. It plays once when the player enters its trigger: the animator gets
/// "OpenMode", the trigger turns off and the object is recorded in the saved list. Needs an
/// Animator and a BoxCollider2D on the same object.
/// </summary>
public class OrionScare : MonoBehaviour
{
    public bool openMode;

    private GameManager _gm;
    private Animator _animator;
    private BoxCollider2D _box;

    void Start()
    {
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _animator = GetComponent<Animator>();
        _box = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        // objectSaver and SaveScript may set openMode before or after this Start, so the played
        // state is applied here rather than in OpenDoor.
        if (openMode)
        {
            _animator.SetBool("OpenMode", true);
            _box.enabled = false;
        }
    }

    /// <summary>
    /// Restores the played state from a save. It is not recorded again.
    /// </summary>
    public void OpenDoor()
    {
        openMode = true;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player" && !openMode)
        {
            // openMode is never cleared, so the name is added to gm.savedItems once and the next
            // save marks it with 1.
            openMode = true;
            _gm.savedItems[_gm.savedCounter] = name;
            _gm.savedCounter++;
        }
    }
}
