/*
 * Fills the attached Text once at Start with a prompt saying coins are short and asking whether to
 * go and buy more, in the language chosen by hDataManager's iLanguageCode. Each code from 0 to 15
 * maps to one fixed string, and any other value leaves the Text with the content it had in the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LackGoldText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Start ()
	{
		// The Text must sit on the same object. Start runs once per component, so a later change
		// of language does not update this instance.
		text = GetComponent<Text>();
		
		if(hDataManager.getInstance.iLanguageCode == 0)
		{
			// The \n breaks each prompt into a statement line and a question line.
			text.text = "Not enough Coin.\nWould you like to go and purchase Coin?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 1)
		{
			text.text = "코인이 부족합니다.\n코인을 구매하러 이동하시겠습니까?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 2)
		{
			text.text = "コインが足りません。\nコイン購入画面に移動しますか?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 3)
		{
			text.text = "硬幣不足。\n要前往購買硬幣嗎？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 4)
		{
			text.text = "No tiene suficiente Coin.\n¿Le gustaría ir y comprar más Coin?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 5)
		{
			text.text = "Недостаточно монета.\nХотите купить больше монета?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 6)
		{
			text.text = "Coin não é suficiente.\nDeseja ir para comprar o Coin?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 7)
		{
			text.text = "Nicht genügend Münze. \nMöchtest du etwas Münze kaufen gehen?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 8)
		{
			text.text = "Pas assez de Pièces d'or.\nVoulez-vous acheter Pièces d'or?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 9)
		{
			text.text = "硬币不足。\n需要购买硬币吗？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 10)
		{
			text.text = "Non hai abbastanza coniare.\nVuoi acquistarlo?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 11)
		{
			text.text = "ไม่พอเหรียญ\nคุณต้องการที่จะไปซื้อเหรียญ?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 12)
		{
			text.text = "Tidak cukup Koin.\nApa kamu mau pindah membeli Koin?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 13)
		{
			text.text = "Không đủ đồng xu.\nBạn có muốn đi mua thêm vàng đồng xu?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 14)
		{
			text.text = "पर्याप्त सिक्के नहीं.\nतुम जाओ और सिक्के की खरीद करना चाहते हैं?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 15)
		{
			text.text = "yeterli sikke.\nGidip sikke satın almak istiyorum?";
		}
	}
}
