/*
 * On start, fills this Text with a question, in the language chosen by the shared iLanguageCode,
 * asking whether the player wants to give up the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitText : MonoBehaviour {

	private Text text;

	void Start () {

		text = GetComponent<Text> ();

		// Codes 0 to 15 follow the same language order as the diamond-lack message: English first,
		// then Korean, Japanese, traditional Chinese and onward to Turkish. A code outside that
		// range leaves the Text unchanged, so both files need a new branch for each added
		// language.
		if (hDataManager.getInstance.iLanguageCode == 0) {
			text.text = "Do you want to forfeit the game?";
		} else if (hDataManager.getInstance.iLanguageCode == 1) {
			text.text = "게임을 포기하시겠습니까?";
		} else if (hDataManager.getInstance.iLanguageCode == 2) {
			text.text = "ゲームを終了しますか。";
		} else if (hDataManager.getInstance.iLanguageCode == 3) {
			text.text = "要放棄遊戲嗎？";
		} else if (hDataManager.getInstance.iLanguageCode == 4) {
			text.text = "¿Quieres abandonar el juego?";
		} else if (hDataManager.getInstance.iLanguageCode == 5) {
			text.text = "Хотите закончить игру?";
		} else if (hDataManager.getInstance.iLanguageCode == 6) {
			text.text = "Deseja perder o jogo?";
		} else if (hDataManager.getInstance.iLanguageCode == 7) {
			text.text = "Willst du das Spiel wirklich aufgeben?";
		} else if (hDataManager.getInstance.iLanguageCode == 8) {
			text.text = "Voulez-vous abandonne la partie?";
		} else if (hDataManager.getInstance.iLanguageCode == 9) {
			text.text = "要放弃游戏吗？";
		} else if (hDataManager.getInstance.iLanguageCode == 10) {
			text.text = "Vuoi abbandonare il gioco?";
		} else if (hDataManager.getInstance.iLanguageCode == 11) {
			text.text = "ต้องการ/ยกเลิกเกมนี้/หรือไม่?";
		} else if (hDataManager.getInstance.iLanguageCode == 12) {
			text.text = "Apakah anda ingin kehilangan permainan?";
		} else if (hDataManager.getInstance.iLanguageCode == 13) {
			text.text = "Bạn có muốn từ bỏ trò chơi không?";
		} else if (hDataManager.getInstance.iLanguageCode == 14) {
			text.text = "क्या आप खेल के अधिकार खो देना चाहते है?";
		} else if (hDataManager.getInstance.iLanguageCode == 15) {
			text.text = "Hükmen kaybetmek istiyor musun?";
		}
	}

}
