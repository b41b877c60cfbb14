/*
 * Plays short sound effects through one shared AudioSource. Each public method plays the clip in a
 * fixed slot of one of two clip arrays. Clips from SFX are scaled by sfxVolume and clips from
 * ScareEffects by scareVolume. SetVolumeSFX and SetVolumeScare change those scales, and every
 * later call uses the new value. Update holds the source's own volume at 1 every frame, so the
 * per-shot scale is the only volume control. Because every sound goes through PlayOneShot, shots
 * overlap instead of cutting each other off.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add an AudioSource with this component and keep it from being
/// removed. Nothing here looks that source up, so audioSrc must still be assigned, for example in
/// the Inspector.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// These scales are passed as PlayOneShot's volumeScale. Both start at 1 and change only
    /// through the two setters below.
    /// </summary>
    float sfxVolume = 1f, scareVolume = 1f;
    /// <summary>
    /// Every method plays through this one source, and Update writes its volume each frame. A null
    /// reference therefore throws in Update as well as in each play method.
    /// </summary>
    public AudioSource audioSrc;
    /// <summary>
    /// Slots are matched by position. The SFX methods read fixed slots 0 to 66, so the array needs
    /// at least 67 entries or the calls for the higher slots throw IndexOutOfRangeException. An
    /// empty slot is allowed and plays nothing.
    /// </summary>
    public AudioClip[] SFX;
    /// <summary>
    /// The same rule holds here. The scare methods read slots 0 to 35, so the array needs at least
    /// 36 entries. Reordering the entries in the Inspector changes which sound each method plays.
    /// </summary>
    public AudioClip[] ScareEffects;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //for setting volume SFX and scareEffects: each shot is scaled by its own setting in
        //PlayOneShot, so the shared source stays at full volume and scales neither
        audioSrc.volume = 1f;

    }
    /// <summary>
    /// Stores the value as given, with no clamping. It takes effect on the next SFX call; for
    /// example, SetVolumeSFX(0.25f) then flipCoin() plays the coin clip at a quarter of full scale.
    /// </summary>
    public void SetVolumeSFX(float vol)
    {
        sfxVolume = vol;
    }

    /// <summary>
    /// Affects scare clips only; the SFX methods never read it. SetVolumeScare(0) silences the
    /// scare clips and leaves every SFX shot audible.
    /// </summary>
    public void SetVolumeScare(float vol)
    {
        scareVolume = vol;
    }

//====sound effect====

    //sound effect
    public void pickUpPhone()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        // Slot 0 of SFX. The null check below guards an empty slot only, not an array that is too
        // short.
        clip = SFX[0]; 
        volume = sfxVolume;
        // Unity's overloaded null comparison also treats a missing or destroyed clip as null, so
        // such a slot is skipped silently.
        if (clip != null) 
        { 
            // PlayOneShot plays this clip on top of whatever the source is already playing,
            // instead of replacing it.
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    
    /// <summary>
    /// Plays SFX slot 1, scaled by sfxVolume.
    /// </summary>
    public void vibration()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[1]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 2 at sfxVolume. With sfxVolume 0.5, the ring plays at half scale.
    /// </summary>
    public void ringTone()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[2]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 3, scaled by sfxVolume.
    /// </summary>
    public void pickUpCall()
    {   
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[3]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 4, scaled by sfxVolume.
    /// </summary>
    public void pickDownPhone()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[4]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 5, scaled by sfxVolume.
    /// </summary>
    public void phoneX()
    {   
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[5]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 6, scaled by sfxVolume.
    /// </summary>
    public void phoneO()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[6]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 7, scaled by sfxVolume.
    /// </summary>
    public void r1Button()
    {   
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[7]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 8, scaled by sfxVolume.
    /// </summary>
    public void equipGun()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[8]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 9, scaled by sfxVolume.
    /// </summary>
    public void equipKnife()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[9]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 10 at sfxVolume. This is a separate slot from the one silencer() plays.
    /// </summary>
    public void equipSilencer()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[10]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 11, scaled by sfxVolume.
    /// </summary>
    public void turnWoodBox()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[11]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 12, scaled by sfxVolume.
    /// </summary>
    public void openBox()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[12]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 13, scaled by sfxVolume.
    /// </summary>
    public void flipCoin()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[13]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 14, scaled by sfxVolume.
    /// </summary>
    public void aidKit()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[14]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 15, scaled by sfxVolume. The same clip plays for both on and off.
    /// </summary>
    public void lightOnOff()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[15]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }


    /// <summary>
    /// Plays SFX slot 16. pickUp1 to pickUp3 use consecutive slots 16 to 18.
    /// </summary>
    public void pickUp1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[16]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 17, scaled by sfxVolume.
    /// </summary>
    public void pickUp2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[17]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 18, scaled by sfxVolume.
    /// </summary>
    public void pickUp3()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[18]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays SFX slot 19, scaled by sfxVolume.
    /// </summary>
    public void pickUpBullet()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[19]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 20, scaled by sfxVolume.
    /// </summary>
    public void pickUpPackage()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[20]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 21, scaled by sfxVolume.
    /// </summary>
    public void pickUpShootgun()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[21]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    
    /// <summary>
    /// Plays SFX slot 22. keyBoard1 to keyBoard3 use slots 22 to 24.
    /// </summary>
    public void keyBoard1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[22]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 23, scaled by sfxVolume.
    /// </summary>
    public void keyBoard2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[23]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 24, scaled by sfxVolume.
    /// </summary>
    public void keyBoard3()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[24]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 25, scaled by sfxVolume.
    /// </summary>
    public void openValve()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[25]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 26, scaled by sfxVolume.
    /// </summary>
    public void openSlideDoor()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[26]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 27. The ui-prefixed methods use slots 27 to 31.
    /// </summary>
    public void uiOpenDoor()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[27]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 28, scaled by sfxVolume.
    /// </summary>
    public void uiClimbLadder()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[28]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 29, scaled by sfxVolume.
    /// </summary>
    public void uiElevator()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[29]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 30, scaled by sfxVolume.
    /// </summary>
    public void uiClimbDownBox()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[30]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 31, scaled by sfxVolume.
    /// </summary>
    public void uiWalkUpStairs()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[31]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 32. It is scaled by sfxVolume, not scareVolume, because it reads from SFX.
    /// </summary>
    public void lightBulbBreak()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[32]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 33, scaled by sfxVolume.
    /// </summary>
    public void bloodSplatter1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[33]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 34, scaled by sfxVolume.
    /// </summary>
    public void bloodSplatter2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[34]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 35. highHeel1 to highHeel4 use slots 35 to 38.
    /// </summary>
    public void highHeel1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[35]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 36, scaled by sfxVolume.
    /// </summary>
    public void highHeel2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[36]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 37, scaled by sfxVolume.
    /// </summary>
    public void highHeel3()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[37]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 38, scaled by sfxVolume.
    /// </summary>
    public void highHeel4()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[38]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 39, scaled by sfxVolume.
    /// </summary>
    public void printerSoundPrint()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[39]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 40, scaled by sfxVolume.
    /// </summary>
    public void printerSoundSave()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[40]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 41, scaled by sfxVolume.
    /// </summary>
    public void shelterDoor()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[41]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 42, scaled by sfxVolume.
    /// </summary>
    public void swipeCard()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[42]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }



    /// <summary>
    /// Plays SFX slot 43, scaled by sfxVolume.
    /// </summary>
    public void turnKeySound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[43]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 44, scaled by sfxVolume.
    /// </summary>
    public void trainComing()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[44]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 45. The three gun sounds use slots 45 to 47.
    /// </summary>
    public void handGunSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[45]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 46, scaled by sfxVolume.
    /// </summary>
    public void shootGunSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[46]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 47, scaled by sfxVolume.
    /// </summary>
    public void rifleGunSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[47]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 48. This is distinct from equipSilencer's slot 10.
    /// </summary>
    public void silencer()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[48]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 49, scaled by sfxVolume.
    /// </summary>
    public void silencerBreak()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[49]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 50, scaled by sfxVolume.
    /// </summary>
    public void noAmmoSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[50]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }


    /// <summary>
    /// Plays SFX slot 51. The npc methods use consecutive slots 51 to 62, so inserting a clip among
    /// them in the Inspector shifts every later npc sound.
    /// </summary>
    public void npcChinaGirl()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[51]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 52, scaled by sfxVolume.
    /// </summary>
    public void npcAllan()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[52]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 53, scaled by sfxVolume.
    /// </summary>
    public void npcDiana()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[53]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 54, scaled by sfxVolume.
    /// </summary>
    public void npcDrJ()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[54]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 55, scaled by sfxVolume.
    /// </summary>
    public void npcDrunkNanny()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[55]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 56, scaled by sfxVolume.
    /// </summary>
    public void npcJames()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[56]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 57, scaled by sfxVolume.
    /// </summary>
    public void npcJillAirPort()
    { 
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[57]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 58, scaled by sfxVolume.
    /// </summary>
    public void npcJillOffice()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[58]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 59. This is in SFX, not the ScareEffects clip that nannyGlassBreak plays.
    /// </summary>
    public void npcNannyGlass()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[59]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 60, scaled by sfxVolume.
    /// </summary>
    public void npcNannySave()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[60]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 61, scaled by sfxVolume.
    /// </summary>
    public void npcTeacher()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[61]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 62, scaled by sfxVolume.
    /// </summary>
    public void npcYoungGirl()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[62]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 63, scaled by sfxVolume.
    /// </summary>
    public void clothesRipping()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[63]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 64, scaled by sfxVolume.
    /// </summary>
    public void clothesRipping2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[64]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 65, scaled by sfxVolume.
    /// </summary>
    public void newGameSelect()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[65]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays SFX slot 66, the highest SFX slot read. An SFX array of 66 or fewer entries makes this
    /// call throw.
    /// </summary>
    public void errorSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = SFX[66]; 
        volume = sfxVolume;
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

//====scare effect sound====

    public void scareEffectWareHouse()
    {
        // Slot 0 of ScareEffects. It is scaled by scareVolume directly, with no random factor,
        // unlike the scare methods after it.
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[0]; 
        volume = scareVolume;
        if (clip != null) 
        { 
            // This shot shares the one source with the SFX sounds, so the two categories can play
            // at once and differ only in their scale.
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 1, scaled by scareVolume.
    /// </summary>
    public void scareEffectHangingPpl()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[1]; 
        volume = scareVolume;
        // Random.Range(1f, 1f) has equal bounds and returns 1, so the scale stays exactly
        // scareVolume. For example, a scareVolume of 0.6 plays at 0.6.
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 2. The range factor is 1, so the shot plays at scareVolume.
    /// </summary>
    public void scareEffectDeer()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[2]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 3, scaled by scareVolume.
    /// </summary>
    public void scareCrow()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[3]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 4. It is distinct from npcChinaGirl's SFX slot 51.
    /// </summary>
    public void scareChinaGirl()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[4]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 5, scaled by scareVolume.
    /// </summary>
    public void cinemaScare()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[5]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 6, scaled by scareVolume.
    /// </summary>
    public void babyBodyScare()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[6]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 7, scaled by scareVolume.
    /// </summary>
    public void schoolLamp()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[7]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 8, scaled by scareVolume.
    /// </summary>
    public void bangDoorSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[8]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 9. The raptor methods use slots 9 to 12.
    /// </summary>
    public void raptorManRunSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[9]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 10, scaled by scareVolume.
    /// </summary>
    public void raptorManJumpSound()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[10]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 11, scaled by scareVolume.
    /// </summary>
    public void raptorFreak()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[11]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 12. It follows the scare volume, not the SFX volume.
    /// </summary>
    public void raptorCredits()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[12]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 13, scaled by scareVolume.
    /// </summary>
    public void nannyGlassBreak()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[13]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 14, scaled by scareVolume.
    /// </summary>
    public void easterEggConversation()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[14]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 15. creditsSound1 to creditsSound3 use slots 15 to 17.
    /// </summary>
    public void creditsSound1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[15]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 16, scaled by scareVolume.
    /// </summary>
    public void creditsSound2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[16]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 17, scaled by scareVolume.
    /// </summary>
    public void creditsSound3()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[17]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 18, scaled by scareVolume.
    /// </summary>
    public void windowBreakSave()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[18]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 19. The zombie methods use slots 19 to 24.
    /// </summary>
    public void zombieSoundShoe1()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[19]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 20, scaled by scareVolume.
    /// </summary>
    public void zombieSoundShoe2()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[20]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 21, scaled by scareVolume.
    /// </summary>
    public void zombieSoundGetShoot()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[21]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 22, scaled by scareVolume.
    /// </summary>
    public void zombieSoundAttack()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[22]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 23, scaled by scareVolume.
    /// </summary>
    public void zombieSoundDie()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[23]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    /// <summary>
    /// Plays ScareEffects slot 24, scaled by scareVolume.
    /// </summary>
    public void zombieSoundStunn()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[24]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 25, scaled by scareVolume.
    /// </summary>
    public void suicideShoot()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[25]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 26. The rocket methods use slots 26 to 28 for English and slots 29
    /// and 30 for Japanese.
    /// </summary>
    public void rocket1English()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[26]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 27, scaled by scareVolume.
    /// </summary>
    public void rocket2English()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[27]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 28, scaled by scareVolume.
    /// </summary>
    public void rocket3English()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[28]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 29, scaled by scareVolume.
    /// </summary>
    public void rocket1Japanese()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[29]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 30, scaled by scareVolume.
    /// </summary>
    public void rocket2Japanese()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[30]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 31. The maria methods use slots 31 to 35.
    /// </summary>
    public void mariaRocket()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[31]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
    
    /// <summary>
    /// Plays ScareEffects slot 32, scaled by scareVolume.
    /// </summary>
    public void mariaSuicide()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[32]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 33, scaled by scareVolume.
    /// </summary>
    public void mariaScared()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[33]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 34, scaled by scareVolume.
    /// </summary>
    public void mariaAttacked()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[34]; 
        volume = scareVolume;
        volume *= Random.Range(1f, 1f);
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }

    /// <summary>
    /// Plays ScareEffects slot 35, the highest scare slot read. A ScareEffects array of 35 or fewer
    /// entries makes this call throw.
    /// </summary>
    public void mariaKillSelf()
    {
        AudioClip clip = null;
        float volume = 1.0f;
        
        clip = ScareEffects[35]; 
        volume = scareVolume;
        // As in the other scare methods, the factor from Random.Range(1f, 1f) is 1. With
        // scareVolume 0, the clip is still started but plays silently.
        volume *= Random.Range(1f, 1f);  
        if (clip != null) 
        { 
            audioSrc.PlayOneShot(clip, volume); 
        }
    }
}
