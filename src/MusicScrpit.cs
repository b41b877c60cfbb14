/*
 * Relays calls to the scene's AudioManager. Each public method forwards to exactly one
 * AudioManager method and passes no arguments. The AudioManager is looked up once in Start, so
 * none of these methods works before Start has run or in a scene without an object named
 * "AudioManager".
 */
using UnityEngine;

public class MusicScrpit : MonoBehaviour
{
    /// <summary>
    /// Set only in Start; the relay methods do not check it for null.
    /// </summary>
    private AudioManager am;

    // Start is called before the first frame update
    void Start()
    {
        // The lookup is by object name, so renaming the AudioManager object breaks every relay.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void highHeelsound1()
    {
        am.highHeel1();
    }

    public void highHeelsound2()
    {
        am.highHeel2();
    }

    public void highHeelsound3()
    {
        am.highHeel3();
    }

    public void highHeelsound4()
    {
        am.highHeel4();
    }

    public void busScare()
    {
        am.babyBodyScare();
    }

    public void insertCoilSound()
    {

        am.equipSilencer();
    }

    public void trainComingSound()
    {

        am.trainComing();
    }

    public void creditEaster()
    {

        am.easterEggConversation();
    }
    public void creditsoundNumber1()
    {

        am.creditsSound1();
    }

    public void creditsoundNumber2()
    {

        am.creditsSound2();
    }

    public void creditsoundNumber3()
    {

        am.creditsSound3();
    }

    public void zombieShoeSound()
    {

        am.zombieSoundShoe1();
    }

    public void zombieShoeSound2()
    {

        am.zombieSoundShoe2();
    }

    public void zombieStun()
    {

        am.zombieSoundStunn();
    }

    public void zombieGetShootGun()
    {

        am.zombieSoundGetShoot();
    }

    public void zombieAttacking()
    {

        am.zombieSoundAttack();
    }

    public void zombieDeath()
    {

        am.zombieSoundDie();
    }

    public void suicideShoot()
    {

        am.suicideShoot();
    }

    public void ripClothes()
    {

        am.clothesRipping();
    }

    public void ripClothes2()
    {

        am.clothesRipping2();
    }

    public void rocketTakingOff1()
    {

        am.rocket1English();
    }

    public void rocketTakingOff2()
    {

        am.rocket2English();
    }

    public void rocketTakingOff3()
    {

        am.rocket3English();
    }

    /// <summary>
    /// The fourth and fifth rocket methods call the Japanese versions, while the first three call
    /// the English ones.
    /// </summary>
    public void rocketTakingOff4()
    {

        am.rocket1Japanese();
    }

    public void rocketTakingOff5()
    {

        am.rocket2Japanese();
    }


    public void startNewGame()
    {

        am.newGameSelect();
    }

    /// <summary>
    /// Calls phoneX, the same call MenuSystem makes when the splash load begins.
    /// </summary>
    public void buttonSelect()
    {

        am.phoneX();
    }

    /// <summary>
    /// The back sound goes through phoneO, the partner of phoneX above.
    /// </summary>
    public void buttonSelectBack()
    {

        am.phoneO();
    }


    public void mariaRocketSound()
    {

        am.mariaRocket();
    }

    public void mariaSuicideSound()
    {

        am.mariaSuicide();
    }


    public void mariaScaredSound()
    {

        am.mariaScared();
    }


    public void mariaGetAttackedSound()
    {

        am.mariaAttacked();
    }

    public void mariaKillSelfSound()
    {

        am.mariaKillSelf();
    }

















}
