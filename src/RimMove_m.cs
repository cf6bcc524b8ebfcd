/*
 * Sets the player's rim texture and size from iRimSizeUP. Once the goal score reaches 30, it
 * slides the rim sideways each frame around _rimCenter's current position. The direction starts at
 * random and flips 1.2 units either side of that center, and the rim snaps onto the center
 * whenever its x comes within 0.01 of it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RimMove_m : MonoBehaviour {

    private GoalInCheck _score;
    private bool _moveStart;
    private int _moveDirection;
    Transform _transform;

    Vector3 saveCenter;
    public GameObject _rimCenter;

  
    void Awake()
    {
        _transform = GetComponent<Transform>();

        // Same texture and scale table as OppRimTexture, keyed by the player's level; for example,
        // level 2 adds 0.044 to x and y.
        if (hDataManager.getInstance.iRimSizeUP == 0)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring0");  //기본형태
        }
        else if (hDataManager.getInstance.iRimSizeUP == 1)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring1");
            Vector3 updateSize = new Vector3(0.022f, 0.022f, 0f);
            _transform.localScale += updateSize;
        }
        else if (hDataManager.getInstance.iRimSizeUP == 2)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring2");
            Vector3 updateSize = new Vector3(0.044f, 0.044f, 0f);
            _transform.localScale += updateSize;
        }
        else if (hDataManager.getInstance.iRimSizeUP == 3)
        {
            GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("170923/ring3");
            Vector3 updateSize = new Vector3(0.11f, 0.11f, 0f);
            _transform.localScale += updateSize;
        }

    }

    // Use this for initialization
    void Start () {

        _score = FindObjectOfType<GoalInCheck>();

        // Random.Range with int bounds excludes the maximum, so this is 0 (toward +x) or 1 (toward
        // −x).
        _moveDirection = Random.Range(0, 2);
    }
	
	// Update is called once per frame
	void Update () {

        if (_score.Score >= 30)
        {
            // The center is re-read every frame, so a moving _rimCenter carries the swing range
            // with it.
            saveCenter = _rimCenter.transform.position;
            Move_one();
        }
    }

  
    void Move_one()
    {
        Vector3 dir = Vector3.zero;

        if (_moveDirection == 0)
        {
            dir.x += 2;
        }
        else
        {
            dir.x -= 2;
        }
        // Step per frame is 2 × deltaTime × fRimSpeed along the object's local axes (Translate's
        // default), while the bounds below compare world x.
        _transform.Translate(dir * Time.deltaTime * hDataManager.getInstance.fRimSpeed);


        if (_transform.position.x >= saveCenter.x + 1.2f)
        {
            _moveDirection = 1;
        }
        else if (_transform.position.x <= saveCenter.x - 1.2f)
        {
            _moveDirection = 0;
        }

        if (_transform.position.x <= saveCenter.x + 0.01f)
        {
            if (_transform.position.x >= saveCenter.x - 0.01f)
            {
                // Snapping copies all three coordinates of the center, not just x.
                _transform.position = saveCenter;

            }
        }
        
    }




}
