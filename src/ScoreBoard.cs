/*
 * Drives the scoreboard's central image by cross-fading between two stacked Image objects. A
 * caller sets CenterInfo2's sprite and calls ChangeCenterImage; Update then fades CenterInfo out
 * and CenterInfo2 in over a quarter second, copies the new sprite onto CenterInfo and hides
 * CenterInfo2. A swap that ends while bIsFinish is false schedules ImageReturn, which half a
 * second later cross-fades to the target sprite and sets bIsFinish, keeping later swaps from
 * scheduling it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour {

    public Sprite scoreboard_2point; 
    public Sprite scoreboard_3point; 
    public Sprite scoreboard_lv; 
    public Sprite scoreboard_new; 
    public Sprite scoreboard_over; 
    public Sprite scoreboard_target;

    public GameObject CenterInfo;  
    public GameObject CenterInfo2;  //전환시 변경할 이미지

    public bool bChangeImage;

    /// <summary>
    /// Opacity of CenterInfo during a fade; CenterInfo2 uses one minus this, and it is reset to 1
    /// when a fade ends.
    /// </summary>
    private float CenterInfo_Alpha;

    public bool bIsFinish;

    public bool bIsGoal;

    public GameObject newImage;

    public AudioSource _Audio;

    void Awake(){
        // Loaded here so the level and target text scripts can compare their parent Image's sprite
        // against these same references.
        scoreboard_2point = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_2point");
        scoreboard_3point = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_3point");
        scoreboard_lv = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_lv");
        scoreboard_new = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_new");
        scoreboard_over = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_over");
        scoreboard_target = Resources.Load<Sprite>("UI/1_ingame/scoreboard_info_target");

        _Audio = GetComponent<AudioSource>();
    }
	// Use this for initialization
	void Start () {
        CenterInfo.GetComponent<Image>().sprite = scoreboard_lv;
        CenterInfo2.SetActive(false);
        bChangeImage = false;
        CenterInfo_Alpha = 1.0f;
        bIsFinish = false;
        bIsGoal = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (bChangeImage == true)
        {
            // Falls by 4 per second, so a fade from 1 reaches 0 in about 0.25 seconds.
            CenterInfo_Alpha -= 4.0f * Time.deltaTime;

            CenterInfo.GetComponent<Image>().color = new Color(255, 255, 255, CenterInfo_Alpha);
            CenterInfo2.GetComponent<Image>().color = new Color(255, 255, 255, 1.0f - CenterInfo_Alpha);

            if (CenterInfo_Alpha <= 0.0f)
            {
                bChangeImage = false;
                CenterInfo.GetComponent<Image>().color = new Color(255, 255, 255, 1.0f);
                CenterInfo2.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
                // CenterInfo takes the new sprite at full opacity, so hiding CenterInfo2
                // afterwards causes no visible jump.
                CenterInfo.GetComponent<Image>().sprite = CenterInfo2.GetComponent<Image>().sprite;
                CenterInfo2.SetActive(false);

                CenterInfo_Alpha = 1.0f;

                if (bIsFinish == false)
                {
                    StartCoroutine("ImageReturn");
                }
                
            }
        }
        
	}

    /// <summary>
    /// Expects CenterInfo2's sprite to be set beforehand; the swap itself happens over the
    /// following frames in Update.
    /// </summary>
    public void ChangeCenterImage()
    {
        CenterInfo2.SetActive(true);
        CenterInfo2.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
        CenterInfo.GetComponent<Image>().color = new Color(255, 255, 255, 255);

        bChangeImage = true;
    }

    IEnumerator ImageReturn()
    {
        yield return new WaitForSeconds(0.5f);

        bIsFinish = true;
        bIsGoal = false;

        CenterInfo2.GetComponent<Image>().sprite = scoreboard_target;
        ChangeCenterImage();
    }

    /// <summary>
    /// Works because ImageReturn is started by name; cancels a pending switch to the target sprite.
    /// </summary>
    public void StopImageReturn()
    {
        StopCoroutine("ImageReturn");
    }

}
