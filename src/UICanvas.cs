using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the pause button and upgrade icons; Awake does nothing.
/// </summary>
public class UICanvas : MonoBehaviour {
    public GameObject pauseBt;

    //아이템 오브젝트
    public GameObject BallUpImg; //공업그레이드
    public GameObject SizeUpImg; //티켓사이즈 업 이미지
    public GameObject BonusUpImg; //코인추가적립 업이미지

    void Awake()
    {

    }

}
