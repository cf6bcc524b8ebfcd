/*
 * Fills the attached Text once at Start with a two-line request for a rating, in the language
 * chosen by hDataManager's iLanguageCode. Each code from 0 to 15 maps to one fixed string, and any
 * other value leaves the Text with its scene content.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Start ()
	{
		// The Text must sit on the same object. Start runs once per component, so a later change
		// of language does not update this instance.
		text = GetComponent<Text>();
		
		// The codes match those used by the other localized texts, so every code must map to the
		// same language in each of them.
		if(hDataManager.getInstance.iLanguageCode == 0)
		{
			// The \n splits each message into the question and the request.
			text.text = "Are you enjoying so far?\nWe ask for your valuable evaluation. ";
		}
		else if(hDataManager.getInstance.iLanguageCode == 1)
		{
			text.text = "재미있게 즐기고 계신가요?\n여러분의 소중한 평가를 부탁드립니다.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 2)
		{
			text.text = "面白く楽しんでいらっしゃるんでしょうか？\n皆様からの貴重な評価をお願いいたします。";
		}
		else if(hDataManager.getInstance.iLanguageCode == 3)
		{
			text.text = "喜歡遊戲嗎？\n請留下珍貴的評論。";
		}
		else if(hDataManager.getInstance.iLanguageCode == 4)
		{
			text.text = "¿Has disfrutado hasta ahora?\nTe rogamos que nos envíe una valiosa evaluación.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 5)
		{
			text.text = "Вам нравится игра?\nВаша оценка очень важна для нас.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 6)
		{
			text.text = "Você está se divertindo?\nPedimos sua avaliação valioso.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 7)
		{
			text.text = "Gefällt dir das Spiel bisher?\nWir wissen deine Meinung sehr zu schätzen.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 8)
		{
			text.text = "Vous amusez-vous bien ?\nNous aimerions votre précieuse évaluation.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 9)
		{
			text.text = "玩得有意思吗？\n恳请您留下宝贵的评价。";
		}
		else if(hDataManager.getInstance.iLanguageCode == 10)
		{
			text.text = "Ti piace?\nper favore dacci una recensione.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 11)
		{
			text.text = "คุณสนุกสนานไปกับการเล่นหรือไม่?\nได้โปรดให้การประเมินด้วย";
		}
		else if(hDataManager.getInstance.iLanguageCode == 12)
		{
			text.text = "Apakah kamu menikmati game ini?\nUlasan darimu pasti akan sangat membantu.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 13)
		{
			text.text = "Bạn có thích trò chơi này không?\nChúng tôi mong nhận được ý kiến đánh giá quý báu của các bạn.";
		}
		else if(hDataManager.getInstance.iLanguageCode == 14)
		{
			text.text = "क्या आप अब तक आनंद ले रहे हैं?\nहम आपके मूल्यवान मूल्यांकन की मांग करते हैं. ";
		}
		else if(hDataManager.getInstance.iLanguageCode == 15)
		{
			text.text = "Şimdiye kadar eğleniyor musunuz?\nDeğerli değerlendirmenizi rica ediyoruz.";
		}
	}
}
