/*
 * Lets the player catch a ball by touching it, drag it in the lower half of the screen, and flick
 * it upward to shoot it. It also plays landing and rim sounds once the ball is in flight. Awake
 * subscribes touchEvent to InputManager, picks the ball texture for the stage, and can deactivate
 * this ball by name. Start caches components and empties the swipe history. touchEvent sends Began
 * to ballCatched, sends Moved and Stationary to touchingBallMove plus history recording, and sends
 * Ended (or crossing mid-screen) to ballShoot. BallsManager.Instance._isCatch is shared, so a
 * touch catches a ball only while no ball is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallScript : MonoBehaviour
{
    private Rigidbody _rigidbody;
    private Transform _transform;
    private SphereCollider _ballCollider;
    private Vector3 _ballposition;
    /// <summary>
    /// Set by a real shot and cleared only by a Land collision; while it is set, ballIsTouched
    /// refuses the ball, so it cannot be caught again in the air.
    /// </summary>
    private bool _isThrowing;
    private bool _isBackSpin;
    private Vector3 _catchPosition;
    private Vector3 _throwPosition;
    private bool _ballDrag;
    /// <summary>
    /// Set true on every real shot and cleared by touching Land, Rim or BackBoard; IsCleanShoot
    /// turns it into 3 points instead of 2.
    /// </summary>
    public bool _isCleanShot;

    private AudioSource _Audio;
    private AudioClip _bounceSound;
    private AudioClip _shootSound;

    /// <summary>
    /// Replaced by Screen.height in Start; half of it is the drag limit that fires the shot.
    /// </summary>
    float winSizeY = 1280.0f;

    /// <summary>
    /// Start sets this to 99 so it never equals 2 or 3 before the first catch, which keeps the two
    /// softer bounce sounds silent until a catch resets it to 0.
    /// </summary>
    private int bounceCount = 0;

    [HideInInspector]
    public float catchDistance = 555.0f;
    [HideInInspector]
    public float ShootBasePower = 25.0f;
    [HideInInspector]
    public float ShootPowerGap = 10.0f;

    /// <summary>
    /// Ten-slot swipe history: z of -1 marks an empty slot and z of 1 a filled one, and x and y
    /// hold that frame's touch delta.
    /// </summary>
    public Vector3[] _saveDeltaPos;

    void Awake()
    {
        // 터치 이벤트 등록
        InputManager.Instance.touchEvent += new InputManager.touchDelegate(touchEvent);

        // 볼 오디오소스 할당
        _Audio = this.GetComponent<AudioSource>();
        _bounceSound = Resources.Load<AudioClip>("Audio/7");
        _shootSound = Resources.Load<AudioClip>("Audio/20");

        // Stage kinds 1 to 6 each load their own ball texture; any other value keeps the
        // material's current texture.
        if (hDataManager.getInstance.iStageKind == 1)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball1");
        }
        else if (hDataManager.getInstance.iStageKind == 2)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball2");
        }
        else if (hDataManager.getInstance.iStageKind == 3)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball3");
        }
        else if (hDataManager.getInstance.iStageKind == 4)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball4");
        }
        else if (hDataManager.getInstance.iStageKind == 5)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball5");
        }
        else if (hDataManager.getInstance.iStageKind == 6)
        {
            this.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ball6");
        }


        // 부활공 사용여부 체크
        if (hDataManager.getInstance.iBallNumUP == 0)
        {
            // With iBallNumUP 0, a ball named after any of three iDestroyBallNum values is hidden;
            // with 1, two values are checked; with 2, one; any other value hides none.
            string tempBallName = "Ball_" + hDataManager.getInstance.iDestroyBallNum.ToString();
            string tempBallName2 = "Ball_" + hDataManager.getInstance.iDestroyBallNum2.ToString();
            string tempBallName3 = "Ball_" + hDataManager.getInstance.iDestroyBallNum3.ToString();
            if (gameObject.name.Equals(tempBallName) || gameObject.name.Equals(tempBallName2) || gameObject.name.Equals(tempBallName3))
            {

                // Still subscribed to touch events after this, which is why ballIsTouched checks
                // activeSelf first.
                gameObject.SetActive(false);
                return;
            }

        }
        else if (hDataManager.getInstance.iBallNumUP == 1)
        {
            string tempBallName = "Ball_" + hDataManager.getInstance.iDestroyBallNum.ToString();
            string tempBallName2 = "Ball_" + hDataManager.getInstance.iDestroyBallNum2.ToString();
            if (gameObject.name.Equals(tempBallName) || gameObject.name.Equals(tempBallName2))
            {
                gameObject.SetActive(false);
                return;
            }
        }
        else if (hDataManager.getInstance.iBallNumUP == 2)
        {
            string tempBallName = "Ball_" + hDataManager.getInstance.iDestroyBallNum.ToString();
            if (gameObject.name.Equals(tempBallName))
            {
                gameObject.SetActive(false);
                return;
            }
        }

    }
    void Start()
    {
        winSizeY = Screen.height;

        _ballCollider = this.GetComponent<SphereCollider>();
        _rigidbody = this.GetComponent<Rigidbody>();
        _transform = this.GetComponent<Transform>();
        _isThrowing = false;
        _isCleanShot = false;
        // See bounceCount: 99 keeps pre-catch landings from matching the 2nd and 3rd bounce cases.
        bounceCount = 99;

        Physics.IgnoreLayerCollision(this.gameObject.layer, 10);

        // Every slot starts empty (z = -1) so the first drag fills from slot 0.
        _saveDeltaPos = new Vector3[10];
        for (int i = 0; i < 10; i++)
        {
            _saveDeltaPos[i] = new Vector3(0.0f, 0.0f, -1.0f);
        }
    }

    void Update()
    {

        if (_isBackSpin)
        {
            // Spins at -500 degrees per second about X, frame-rate independent, until a collision
            // clears _isBackSpin.
            _transform.Rotate(new Vector3(-500.0f * Time.deltaTime, 0.0f, 0.0f));

        }

    }

    /// <summary>
    /// Rejects a hidden ball, a ball in flight, or any touch while a popup is open; otherwise it
    /// casts a camera ray through the screen point against this ball's collider alone, up to 16.5
    /// units.
    /// </summary>
    private bool ballIsTouched(Vector3 pos)
    {

        if (!this.gameObject.activeSelf)
        {
            return false;
        }

        if (this._isThrowing)
        {
            return false;
        }

        if (hDataManager.getInstance.bIsPopup)
        {
            return false;
        }


        // Ray를 그림
        catchDistance = 16.5f;
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(pos);
        return this._ballCollider.Raycast(ray, out hit, catchDistance);

    }


    /// <summary>
    /// Every ball receives every touch event, and each one decides for itself whether the event
    /// concerns it.
    /// </summary>
    private void touchEvent(InputType type, TouchPhase phase, Vector3 pos, int id)
    {

        if (phase == TouchPhase.Began)
        {
            // While a result or time-out panel exists, a new catch is never started.
            if (FindObjectOfType<ResultPanel_m>() != null)
            {
                return;
            }
            if (FindObjectOfType<TimeOutImg>() != null)
            {
                return;
            }
            if (FindObjectOfType<TimeOutImg_m>() != null)
            {
                return;
            }


            if (this.ballIsTouched(pos) && !BallsManager.Instance._isCatch)
            {
                this.ballCatched();
                // Y is rescaled to a 1280-high reference, so a touch at y 540 on a 1080 screen
                // records 640, and swipe lengths match across resolutions.
                _catchPosition = new Vector3(pos.x, (pos.y / Screen.height) * 1280.0f, pos.z);
            }
        }

        if (phase == TouchPhase.Ended)
        {
            // A release fires only if this ball is still being dragged.
            if (this._ballDrag)
            {
                _throwPosition = new Vector3(pos.x, (pos.y / Screen.height) * 1280.0f, pos.z);
                this.ballShoot();
            }

        }

        if (phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
        {
            if (_ballDrag)
            {
                // Crossing mid-screen fires the shot at once, with Y normalised as on the Ended
                // path.
                if (pos.y >= winSizeY * 0.5f || hDataManager.getInstance.bIsPopup)
                {
                    _throwPosition = new Vector3(pos.x, (pos.y / Screen.height) * 1280.0f, pos.z);
                    this.ballShoot();
                }
                else
                {
                    // The ball follows the finger, and this frame's delta is added to the history.
                    this.touchingBallMove(pos);

                    // Deltas fill the first empty slot. Once all ten are full, entries shift one
                    // slot up, slot 9's value is dropped, and slot 0 takes the newest; z stays 1,
                    // so the history stays full.
                    bool historyFull = false;

                    for (int i = 0; i < 10; i++)
                    {
                        if (_saveDeltaPos[i].z == -1.0f)
                        {
                            _saveDeltaPos[i].x = Input.GetTouch(0).deltaPosition.x;
                            _saveDeltaPos[i].y = Input.GetTouch(0).deltaPosition.y;
                            _saveDeltaPos[i].z = 1.0f;
                            break;
                        }
                        if (i == 9)
                        {
                            historyFull = true;
                        }
                    }

                    if (historyFull)
                    {

                        for (int i = 9; i > 0; i--)
                        {
                            _saveDeltaPos[i].x = _saveDeltaPos[i - 1].x;
                            _saveDeltaPos[i].y = _saveDeltaPos[i - 1].y;
                        }

                        _saveDeltaPos[0].x = Input.GetTouch(0).deltaPosition.x;
                        _saveDeltaPos[0].y = Input.GetTouch(0).deltaPosition.y;
                    }


                }

            }
        }

    }

    /// <summary>
    /// Stops the ball and disables its collider so it does not collide while dragged; bounceCount 0
    /// lets the next landings count from this catch.
    /// </summary>
    private void ballCatched()
    {
        _ballDrag = true;
        _isThrowing = false;
        BallsManager.Instance._isCatch = true;
        this._rigidbody.velocity = Vector3.zero;
        this._rigidbody.angularVelocity = Vector3.zero;
        this._ballCollider.enabled = false;
        bounceCount = 0;
    }

    private void ballShoot()
    {
        _ballDrag = false;
        // Uses the normalised Y rise times 0.1: catching at 200 and releasing at 215 gives 1.5,
        // and any rise of 20 or more reaches the cap of 2.
        float distance = (_throwPosition.y - _catchPosition.y) * 0.01f * ShootPowerGap;

        this._ballCollider.enabled = true;

        // Too short or downward swipes just release the ball with a tiny forward nudge and no
        // shot; their swipe history is cleared so the next shot starts fresh.
        if (distance <= 0.1f)
        {
            for (int i = 0; i < 10; i++) _saveDeltaPos[i].z = -1.0f;
            BallsManager.Instance._isCatch = false;
            this._rigidbody.velocity = Quaternion.Euler(new Vector3(0, 0, 0)) * Vector3.forward * 0.005f;
            return;
        }

        if (distance >= 2.0f)
        {
            distance = 2.0f;
        }

        // spinPower 처리부분
        float speedParam = 0.0f;
        // Sums Y deltas from slot 0 up to the first empty slot, clearing each one it reads; the
        // count stays 10 when all slots were full.
        int speedCountParam = 10;

        for (int i = 0; i < 10; i++)
        {

            if (_saveDeltaPos[i].z == 1.0f)
            {
                speedParam += _saveDeltaPos[i].y;
                _saveDeltaPos[i].z = -1.0f;
            }
            else
            {
                speedCountParam = i;
                break;
            }

        }


        // A slow average Y delta weakens the shot. For an average of 20, 3 × 0.5 - 7 adds -5.5, so
        // a capped 2 becomes -3.5; an average of 0 or less forces -3, and above 40 distance is
        // unchanged.
        if (speedParam / speedCountParam <= 40.0f)
        {
            distance += (3.0f * (speedParam / speedCountParam / 40.0f)) - 7.0f;

            if (speedParam / speedCountParam <= 0.0f)
            {
                distance = -3.0f;
            }
        }


        // The shoot sound plays only when sound is enabled in hDataManager.
        if (hDataManager.getInstance.bIsSound)
        {
            _Audio.clip = _shootSound;
            _Audio.volume = 1;
            _Audio.Play();
        }

        // Launch 63 degrees upward, at the speed a 60 fps frame gives, whatever the release frame's
        // time.
        this._rigidbody.velocity = Quaternion.Euler(new Vector3(-63.0f, 0, 0)) * Vector3.forward * (ShootBasePower + distance) * (1.0f / 60.0f) * 50.0f;
        _isThrowing = true;
        _isBackSpin = true;
        // Releasing the shared flag lets any ball be caught again by the next touch.
        BallsManager.Instance._isCatch = false;
        _isCleanShot = true;

    }

    /// <summary>
    /// After a catch and shot, the first landing plays at full volume and ends the flight, bounce 2
    /// plays at 0.4, and bounce 3 at 0.2; later bounces are silent.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Land")
        {
            bounceCount++;
            if (this._isThrowing)
            {
                if (hDataManager.getInstance.bIsSound)
                {
                    _Audio.clip = _bounceSound;
                    _Audio.volume = 1;
                    _Audio.Play();
                }


                this._isThrowing = false;
                _isCleanShot = false;
                _isBackSpin = false;
            }
            else if (bounceCount == (2))
            {
                if (hDataManager.getInstance.bIsSound)
                {
                    _Audio.clip = _bounceSound;
                    _Audio.volume = 0.4f;
                    _Audio.Play();
                }
            }
            else if (bounceCount == (3))
            {
                if (hDataManager.getInstance.bIsSound)
                {
                    _Audio.clip = _bounceSound;
                    _Audio.volume = 0.2f;
                    _Audio.Play();
                }
            }

        }

        // Only a ball in flight reacts, losing its clean-shot status and spin; the hit sound comes
        // from the RimScript object's AudioSource, or from RimMove_m's when no RimScript exists.
        if (collision.gameObject.tag == "Rim" || collision.gameObject.tag == "BackBoard")
        {

            if (this._isThrowing)
            {

                _isCleanShot = false;
                _isBackSpin = false;
                RimScript rim = FindObjectOfType<RimScript>();

                if (hDataManager.getInstance.bIsSound)
                {
                    if (rim == null)
                    {
                        FindObjectOfType<RimMove_m>().gameObject.GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        rim.gameObject.GetComponent<AudioSource>().Play();
                    }
                }



            }

        }
    }

    /// <summary>
    /// Projects the touch to a world point 14 units in front of the camera, then forces z to -10
    /// when a RimScript exists and to -11 otherwise.
    /// </summary>
    private void touchingBallMove(Vector3 pos)
    {

        _ballposition = pos;
        _ballposition.z = 14.0f;
        _ballposition = Camera.main.ScreenToWorldPoint(_ballposition);
        if (FindObjectOfType<RimScript>() == null)
        {
            _ballposition.z = -11.0f;
        }
        else
        {
            _ballposition.z = -10.0f;
        }

        _transform.position = _ballposition;


    }

    // 골과 클린샷 여부를 체크한다
    private void IsCleanShoot()
    {

        // A clean shot is worth 3 and any other goal 2, delivered as AddScore to the GoalInCheck
        // object and its children.
        GoalInCheck goalCheck = FindObjectOfType<GoalInCheck>();
        int score = 2;

        if (this._isCleanShot)
        {
            score = 3;
        }

        goalCheck.BroadcastMessage("AddScore", score);

    }

}
