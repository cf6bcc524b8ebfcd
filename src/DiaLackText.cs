/*
 * On start, fills this Text with a two-line message in the language chosen by the shared
 * iLanguageCode, saying diamonds are short and asking whether to go and buy more.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaLackText : MonoBehaviour {

	private Text text;

	void Start () {

		text = GetComponent<Text> ();

		// Codes 0 to 15 pick English, Korean, Japanese, traditional Chinese, Spanish, Russian,
		// Portuguese, German, French, simplified Chinese, Italian, Thai, Indonesian, Vietnamese,
		// Hindi and Turkish in that order. Any other code leaves the Text unchanged, so a new
		// language needs its own branch here. The "\n" in each string splits the statement from
		// the question.
		if (hDataManager.getInstance.iLanguageCode == 0) {
			text.text = "Not enough Diamond.\nWould you like to go and purchase Diamond?";
		} else if (hDataManager.getInstance.iLanguageCode == 1) {
			text.text = "다이아몬드가 부족합니다.\n다이아몬드를 구매하러 이동하시겠습니까?";
		} else if (hDataManager.getInstance.iLanguageCode == 2) {
			text.text = "ダイヤモンドが足りません。\nダイヤモンド購入画面に移動しますか?";
		} else if (hDataManager.getInstance.iLanguageCode == 3) {
			text.text = "鑽石不足。\n要前往購買鑽石嗎？";
		} else if (hDataManager.getInstance.iLanguageCode == 4) {
			text.text = "No tiene suficiente Diamante.\n¿Le gustaría ir y comprar más Diamante?";
		} else if (hDataManager.getInstance.iLanguageCode == 5) {
			text.text = "Недостаточно алмаз.\nХотите купить больше алмаз?";
		} else if (hDataManager.getInstance.iLanguageCode == 6) {
			text.text = "Diamante não é suficiente.\nDeseja ir para comprar o diamante?";
		} else if (hDataManager.getInstance.iLanguageCode == 7) {
			text.text = "Nicht genügend Diamant. \nMöchtest du etwas Diamant kaufen gehen?";
		} else if (hDataManager.getInstance.iLanguageCode == 8) {
			text.text = "Pas assez diamant.\nVoulez-vous acheter diamant?";
		} else if (hDataManager.getInstance.iLanguageCode == 9) {
			text.text = "钻石不足。\n需要购买钻石吗？";
		} else if (hDataManager.getInstance.iLanguageCode == 10) {
			text.text = "Non hai abbastanza diamante.\nVuoi acquistarlo?";
		} else if (hDataManager.getInstance.iLanguageCode == 11) {
			text.text = "ไม่พอทเพชร\nคุณต้องการที่จะไปซื้อทเพชร?";
		} else if (hDataManager.getInstance.iLanguageCode == 12) {
			text.text = "Tidak cukup Diamonds.\nApa kamu mau pindah membeli Diamonds?";
		} else if (hDataManager.getInstance.iLanguageCode == 13) {
			text.text = "Không đủ kim cương.\nBạn có muốn đi mua thêm vàng kim cương?";
		} else if (hDataManager.getInstance.iLanguageCode == 14) {
			text.text = "पर्याप्त हीरा नहीं.\nतुम जाओ और हीरा की खरीद करना चाहते हैं?";
		} else if (hDataManager.getInstance.iLanguageCode == 15) {
			text.text = "yeterli elmaslar.\nGidip elmaslar satın almak istiyorum?";
		}
	}

}
