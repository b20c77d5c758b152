/*
 * Moves the player sideways by keyboard in the editor, by device tilt, or by finger drag when
 * swipe is on, and handles pickups on trigger contact. Keyboard and tilt drive the Rigidbody2D
 * velocity; drag moves the transform directly and holds the velocity at zero. Coins add currency
 * scaled by difficulty and coin upgrades, spawn popups and extend CashPanelController.CashTime.
 * Special pickups store an attack on the Main Camera's Shoot, and shield pickups raise the
 * MotherShip's HP.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Holds this frame's horizontal input from the axis or tilt, which scales the velocity set
    /// below.
    /// </summary>
    public float constant;
    public float movementSpeed;

    public Rigidbody2D MyRigidbody;
    public GameObject scoreCanvas;

    public GameObject ScoreCanvasNormal;
    public GameObject ScoreCanvasHard;
    public GameObject CoinBonus;
    public AudioClip CoinPickSound;
    public AudioClip SpecialItemAudio;
    public AudioClip WeaponModPickSound;

    AudioSource _MyAudioSource;

    public bool InEditor;

    /// <summary>
    /// Pos is the drag origin and Pos2 is the latest finger point in world space. Both are zero
    /// when no drag is under way.
    /// </summary>
    public Vector3 Pos;
    public Vector3 Pos2;

    // Start is called before the first frame update
    void Start()
    {
        MyRigidbody = GetComponent<Rigidbody2D>();
        _MyAudioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }

    void LateUpdate()
    {

        // With InEditor set, only the axis is read. If SwipeEnabled is also true, the velocity is
        // still zeroed below, so the player stays put.
        if (InEditor == true)
        {
            constant = Input.GetAxis("Horizontal");
        }
        else if (PlayerStats._Instance.SwipeEnabled == false)
        {
            constant = Input.acceleration.x;

            var temppos = transform.position;
            // Only tilt mode clamps x to between -2.45 and 2.45.
            temppos.x = Mathf.Clamp(transform.position.x, -2.45f, 2.45f);
            transform.position = temppos;
        }
        else if(PlayerStats._Instance.SwipeEnabled == true)
        {
            if (Input.GetMouseButtonDown(0))
                Pos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            if (Input.GetMouseButton(0))
                Pos2 = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));


            // Releasing resets both points, so both differences below are zero and the player
            // stops.
            if (Input.GetMouseButtonUp(0))
            {
                Pos = Vector3.zero;
                Pos2 = Vector3.zero;
            }

            // For example, a drag from x 0 to Pos2.x 1.5 with the player at 0.2 moves it right at
            // 10 units per second until it reaches 1.5. Then Pos becomes Pos2, the difference is
            // 0, and the player rests until the finger moves again.
            if (Pos2.x - Pos.x > 0)
            {
                if (this.gameObject.transform.position.x < Pos2.x)
                {
                    transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(Pos2.x, transform.position.y, 0), 10f * Time.deltaTime);
                }
                else
                {
                    // Resetting the origin here means a later drag back to the left gives a
                    // negative difference, which the branch below handles.
                    Pos = Pos2;
                }
            }



            if (Pos2.x - Pos.x < 0)
            {
                if (this.gameObject.transform.position.x > Pos2.x)
                {
                    transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(Pos2.x, transform.position.y, 0), 10f * Time.deltaTime);
                }
                else
                {
                    Pos = Pos2;
                }
            }
        }


        // The velocity is movementSpeed × SensitivityMultiplier × constant on x; for example, 5 ×
        // 1.2 × 0.5 gives 3 units per second. After game over, the last velocity is left as it
        // was.
        if (GameOverScript.GameIsOver == false && PlayerStats._Instance.SwipeEnabled == false)
        {
            MyRigidbody.velocity = new Vector3(movementSpeed * PlayerStats._Instance.SensitivityMultiplier * constant, 0, 0);
        }
        if (PlayerStats._Instance.SwipeEnabled == true)
        {
            MyRigidbody.velocity = Vector3.zero;
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the first matching tag in this chain is handled.
        if (other.CompareTag("Coin"))
        {  
            // The base reward is 5, 10 or 15 for difficulty 0, 1 or 2. coinsUpBasic adds 1 and
            // spawns CoinBonus after 0.5 s; coinsUpRare adds 5 and spawns scoreCanvas after 0.7 s;
            // both together add 6 and do both spawns. At difficulty 1 with both upgrades, a coin
            // is worth 16.
            if (PlayerStats._Instance.Difficulty == 0)
            {
                PlayerStats._Instance.Currency += 5;

                if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == false)
                {
                    PlayerStats._Instance.Currency += 1;
                    Invoke("CreateBonus" , 0.5f); 
                }
                else if (HabilityManager._Instance.coinsUpBasic == false && HabilityManager._Instance.coinsUpRare == true)
                {
                   Invoke("CreateBonusRare",0.7f); 
                    PlayerStats._Instance.Currency += 5;
                }
                else if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == true)
                {
                    Invoke("CreateBonus", 0.5f);
                    Invoke("CreateBonusRare",0.7f);
                    PlayerStats._Instance.Currency += 6;
                }

                Instantiate(scoreCanvas, this.transform.position, scoreCanvas.transform.rotation);
            }
            else if (PlayerStats._Instance.Difficulty == 1)
            {
                PlayerStats._Instance.Currency += 10;


                if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == false)
                {
                    PlayerStats._Instance.Currency += 1;
                    Invoke("CreateBonus",0.5f);
                }
                else if (HabilityManager._Instance.coinsUpBasic == false && HabilityManager._Instance.coinsUpRare == true)
                {
                    Invoke("CreateBonusRare",0.7f);
                    PlayerStats._Instance.Currency += 5;
                }
                else if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == true)
                {
                    Invoke("CreateBonus",0.5f);
                    Invoke("CreateBonusRare",0.7f);
                    PlayerStats._Instance.Currency += 6;
                }

                Instantiate(ScoreCanvasNormal, this.transform.position, ScoreCanvasNormal.transform.rotation);
            }
            else if (PlayerStats._Instance.Difficulty == 2)
            {
                PlayerStats._Instance.Currency += 15;

                if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == false)
                {
                    PlayerStats._Instance.Currency += 1;
                    Invoke("CreateBonus",0.5f);
                }
                else if (HabilityManager._Instance.coinsUpBasic == false && HabilityManager._Instance.coinsUpRare == true)
                {
                    Invoke("CreateBonusRare",0.7f);
                    PlayerStats._Instance.Currency += 5;
                }
                else if (HabilityManager._Instance.coinsUpBasic == true && HabilityManager._Instance.coinsUpRare == true)
                {
                    Invoke("CreateBonus",0.5f);
                    Invoke("CreateBonusRare",0.7f);
                    PlayerStats._Instance.Currency += 6;
                }

                Instantiate(ScoreCanvasHard, this.transform.position, ScoreCanvasHard.transform.rotation);
            }

            // A Difficulty outside 0 to 2 gives no currency and no popup, but the cash time, sound
            // and coin removal here still happen.
            CashPanelController.CashTime += 3f;
            _MyAudioSource.PlayOneShot(CoinPickSound); 
            // The coin is deactivated, whereas the ShieldUp pickup is destroyed.
            other.gameObject.SetActive(false);

        }
        else if (other.CompareTag("Special2"))
        {
            // Only one special attack is stored, so each pickup replaces the previous one.
            GameObject.Find("Main Camera").GetComponent<Shoot>().StoragedSpecialAttack = Shoot.SpecialAttack.Super2;
            _MyAudioSource.PlayOneShot(SpecialItemAudio); 
            other.gameObject.SetActive(false);
        }
        else if(other.CompareTag("Special1"))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().StoragedSpecialAttack = Shoot.SpecialAttack.Super1;
            _MyAudioSource.PlayOneShot(SpecialItemAudio); 
            other.gameObject.SetActive(false);
        }
        else if(other.CompareTag("Special3"))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().StoragedSpecialAttack = Shoot.SpecialAttack.super3;
            _MyAudioSource.PlayOneShot(SpecialItemAudio); 
            other.gameObject.SetActive(false);
        }else if(other.CompareTag("Special4"))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().StoragedSpecialAttack = Shoot.SpecialAttack.super4;
            _MyAudioSource.PlayOneShot(SpecialItemAudio); 
            other.gameObject.SetActive(false);
        }else if(other.CompareTag("PowerUp"))
        {
            // The PowerUp object stays active here; only the sound plays.
            _MyAudioSource.PlayOneShot(SpecialItemAudio); 
        }else if(other.CompareTag("ShieldUp"))
        {
            // Adds 1 HP, or 2 with ShieldRechager, and finds the MotherShip by name each time.
            GameObject.Find("MotherShip").GetComponent<MotherShipController>().HP++;

            if(HabilityManager._Instance.ShieldRechager)
            {
                GameObject.Find("MotherShip").GetComponent<MotherShipController>().HP ++;
            }

            Destroy(other.gameObject);
            _MyAudioSource.PlayOneShot(SpecialItemAudio);
        }
    }

    public void CreateBonus()
    {
        Instantiate(CoinBonus, this.transform.position, CoinBonus.transform.rotation);
    }

    public void CreateBonusRare()
    {
        // Uses the same scoreCanvas prefab that a coin spawns at difficulty 0.
        Instantiate(scoreCanvas, this.transform.position, scoreCanvas.transform.rotation);
    }
}
