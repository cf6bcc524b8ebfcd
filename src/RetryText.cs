/*
 * Sets the restart-confirmation prompt in the player's language once, at Start, using
 * hDataManager.iLanguageCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryText : MonoBehaviour {

    Text text;

    // Use this for initialization
    void Start () {
        text = GetComponent<Text>();

        // Codes 0 to 15 each map to one fixed string, in the same order as the sprite suffixes in
        // RewardADBt; for example, 0 is English and 1 is Korean. Any other code leaves the Text
        // with whatever it showed before. The strings are written here and not loaded from a
        // resource. A new language therefore needs a branch with the next code both here and in
        // RewardADBt, or the two screens fall out of step.
        if (hDataManager.getInstance.iLanguageCode == 0)
        {
            text.text = "Do you want to forfeit and restart the game?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 1)
        {
            text.text = "게임을 포기하고 재시작하시겠습니까?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 2)
        {
            text.text = "ゲームを終了し、リスタートしますか。";
        }
        else if (hDataManager.getInstance.iLanguageCode == 3)
        {
            text.text = "要放棄遊戲重新開始嗎？";
        }
        else if (hDataManager.getInstance.iLanguageCode == 4)
        {
            text.text = "¿Quieres abandonar y reiniciar el juego?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 5)
        {
            text.text = "Хотите закончить игру и начать заново?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 6)
        {
            text.text = "Deseja perder e reiniciar o jogo?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 7)
        {
            text.text = "Möchtest du aufgeben und das Spiel neustarten?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 8)
        {
            text.text = "Voulez-vous abandonner et redémarrer le jeu ?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 9)
        {
            text.text = "要放弃游戏重新开始吗？";
        }
        else if (hDataManager.getInstance.iLanguageCode == 10)
        {
            text.text = "Vuoi abbandonare il gioco e ricominciare?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 11)
        {
            text.text = "ต้องการ/ยกเลิกเกมนี้/และเริ่มเกมใหม่หรือไม่?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 12)
        {
            text.text = "Apakah anda ingin kehilangan dan memulai lagi permainan?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 13)
        {
            text.text = "Bạn có muốn từ bỏ và bắt đầu lại trò chơi không?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 14)
        {
            text.text = "क्या आप खेल के अधिकार खो देना और फिर से स्थापित करना चाहते है?";
        }
        else if (hDataManager.getInstance.iLanguageCode == 15)
        {
            text.text = "Oyunu hükmen kaybedip yeniden başlatmak istiyor musun?";
        }
    }
	
	
}
