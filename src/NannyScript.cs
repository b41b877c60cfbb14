using UnityEngine;

/// <summary>
/// The nanny rescue event. It happens once when the player enters its trigger: the animator gets
/// "OpenMode", the trigger turns off and the object is recorded in the saved list, so a loaded
/// game shows it done. Needs an Animator and a BoxCollider2D on the same object.
/// </summary>
public class NannyScript : MonoBehaviour
{
    public bool openMode;

    private GameManager _gm;
    private Animator _animator;
    private BoxCollider2D _box;
    private bool _isSaved;

    void Start()
    {
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _animator = GetComponent<Animator>();
        _box = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        // objectSaver and SaveScript may set openMode before or after this Start, so the done
        // state is applied here rather than in OpenDoor.
        if (openMode)
        {
            _animator.SetBool("OpenMode", true);
            _box.enabled = false;
        }
    }

    /// <summary>
    /// Restores the done state from a save. It is not recorded again.
    /// </summary>
    public void OpenDoor()
    {
        openMode = true;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player" && !openMode)
        {
            openMode = true;
            SaveThis();
        }
    }

    /// <summary>
    /// Adds this object's name to gm.savedItems once, so the next save marks it with 1.
    /// </summary>
    private void SaveThis()
    {
        if (!_isSaved)
        {
            _gm.savedItems[_gm.savedCounter] = name;
            _gm.savedCounter++;
            _isSaved = true;
        }
    }
}
