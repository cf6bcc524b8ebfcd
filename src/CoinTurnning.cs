/*
 * Animates a coin image through seven sprite frames while it flies toward the height of
 * `purposeImg` and fades, then deactivates itself. `setInit` must run before this works: it loads
 * the frames, picks a random first frame and records both anchored positions. It also builds the
 * movement vector and sets `bIsMove`, which `Update` polls each frame. `OnEnable` resets the alpha
 * and starts the frame loop, which reads the `myImage` that `setInit` assigns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinTurnning : MonoBehaviour
{

  private Sprite _img1;
  private Sprite _img2;
  private Sprite _img3;
  private Sprite _img4;
  private Sprite _img5;
  private Sprite _img6;
  private Sprite _img7;

  private Image myImage;
  private Transform _transform;

  public GameObject purposeImg;
  private Vector3 purposePosition;
  private Vector3 myPosition;

  private Vector2 moveVec;
  private float scaleTest;
  public bool bIsMove;

  private float imageAlpha;

  public bool IsMyCoin;
  private float randPos;

  void Awake()
  {

  }

  void OnEnable()
  {
    // Reset here so a reused coin starts opaque again.
    imageAlpha = 1.0f;
    StartCoroutine("ImageChange");
  }

  // Update is called once per frame
  void Update()
  {
    if (bIsMove == true)
    {
      if (IsMyCoin == true)
      {
        // Horizontal speed is proportional to the distance from `randPos`, so the coin slows near
        // it. Example: with a start x of 200 and `randPos` 50, it moves 525 units/s leftward.
        // Vertical speed is 5.5 times the gap to the target.
        GetComponent<RectTransform>().Translate(-(moveVec.x - randPos) * 3.5f * Time.deltaTime, moveVec.y * 5.5f * Time.deltaTime, 0.0f, Space.Self);
        // Fades at 2 per second, so the coin is invisible after 0.5 s. The value is not clamped
        // and keeps falling below zero.
        imageAlpha -= Time.deltaTime * 2.0f;
        GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, imageAlpha);

        // Stops within 10 units of `randPos` horizontally, or on reaching the target's y. Both
        // exits restore full opacity before deactivating.
        if (GetComponent<RectTransform>().anchoredPosition.x <= (randPos + 10)
            )
        {
          bIsMove = false;
          GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
          gameObject.SetActive(false);
        }
        else if (GetComponent<RectTransform>().anchoredPosition.y <= purposePosition.y)
        {
          bIsMove = false;
          GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
          gameObject.SetActive(false);
        }

      }
      else
      {
        // The opponent coin adds `randPos` and stops at x >= `randPos - 10`. Example: with a start
        // x of -200 and `randPos` 30, it moves 595 units/s rightward and stops at x = 20.
        GetComponent<RectTransform>().Translate(-(moveVec.x + randPos) * 3.5f * Time.deltaTime, moveVec.y * 5.5f * Time.deltaTime, 0.0f, Space.Self);
        imageAlpha -= Time.deltaTime * 2.0f;
        GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, imageAlpha);

        if (GetComponent<RectTransform>().anchoredPosition.x >= (randPos - 10)
           )
        {
          bIsMove = false;
          GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
          gameObject.SetActive(false);
        }
        else if (GetComponent<RectTransform>().anchoredPosition.y <= purposePosition.y)
        {
          bIsMove = false;
          GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
          gameObject.SetActive(false);
        }
      }
        

    }
  }

  /// <summary>
  /// Steps one frame every 0.02 s and wraps from the seventh frame to the first. A sprite outside
  /// the set is left unchanged. The routine restarts itself by name, and deactivating the
  /// GameObject ends the loop.
  /// </summary>
  IEnumerator ImageChange()
  {
    yield return new WaitForSeconds(0.02f);

    if(myImage.sprite == _img1)
    {
      myImage.sprite = _img2;
    }else if (myImage.sprite == _img2)
    {
      myImage.sprite = _img3;
    }else if (myImage.sprite == _img3)
    {
      myImage.sprite = _img4;
    }else if (myImage.sprite == _img4)
    {
      myImage.sprite = _img5;
    }else if (myImage.sprite == _img5)
    {
      myImage.sprite = _img6;
    }else if (myImage.sprite == _img6)
    {
      myImage.sprite = _img7;
    }else if (myImage.sprite == _img7)
    {
      myImage.sprite = _img1;
    }

    StartCoroutine("ImageChange");
  }

  public void setInit(){
    _img1 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_0");
    _img2 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_1");
    _img3 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_2");
    _img4 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_3");
    _img5 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_4");
    _img6 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_5");
    _img7 = Resources.Load<Sprite>("UI/6_multiWaiting/Animation/gold-ani_6");

    myImage = GetComponent<Image>();

    // The integer overload excludes the maximum, so this yields 1 to 7.
    int randImg = Random.Range(1, 8);
    if (randImg == 1) {
      myImage.sprite = _img1;
    } else if (randImg == 2) {
      myImage.sprite = _img2;
    } else if (randImg == 3) {
      myImage.sprite = _img3;
    } else if (randImg == 4) {
      myImage.sprite = _img4;
    } else if (randImg == 5) {
      myImage.sprite = _img5;
    } else if (randImg == 6) {
      myImage.sprite = _img6;
    } else if (randImg == 7)
    {
      myImage.sprite = _img7;
    }

    _transform = GetComponent<Transform>();
    purposePosition = purposeImg.GetComponent<RectTransform>().anchoredPosition;
    myPosition = GetComponent<RectTransform>().anchoredPosition;
    // With integer bounds this gives -100 to 99.
    randPos = Random.Range(-100, 100);

    // x holds the start x itself, not a difference; y is the vertical gap to the target.
    moveVec = new Vector2(myPosition.x, purposePosition.y - myPosition.y);

    bIsMove = true;
  }
}
