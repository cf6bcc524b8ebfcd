/*
 * Fills the attached Text once at Start with a question asking whether to close the game, in the
 * language chosen by hDataManager's iLanguageCode. Each code from 0 to 15 maps to one fixed
 * string, and any other value leaves the Text with its scene content.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitText : MonoBehaviour
{
	Text text;
	// Use this for initialization
	void Start ()
	{
		// The Text must sit on the same object. Start runs once per component, so a later change
		// of language does not update this instance.
		text = GetComponent<Text>();
		
		// The chain tests the same code in order; a new language needs its own branch here and in
		// the other text setters that use this code.
		if(hDataManager.getInstance.iLanguageCode == 0)
		{
			text.text = "Are you sure you want to close the game?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 1)
		{
			text.text = "게임을 종료 하시겠습니까?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 2)
		{
			text.text = "ゲームを終了しますか？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 3)
		{
			text.text = "要結束遊戲嗎？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 4)
		{
			text.text = "¿Estás seguro de que quiere cerrar el juego?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 5)
		{
			text.text = "Вы уверены, что хотите закрыть игру?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 6)
		{
			text.text = "Tem certeza de que deseja fechar o jogo?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 7)
		{
			text.text = "Bist du sicher, dass du das Spiel schließen willst?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 8)
		{
			text.text = "Voulez-vous fermer le jeu?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 9)
		{
			text.text = "要结束游戏吗？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 10)
		{
			text.text = "Vuoi chiudere il gioco?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 11)
		{
			text.text = "คุณต้องการ/ปิดเกมหรือไม่?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 12)
		{
			text.text = "Apakah anda yakin ingin menutup permainan ini?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 13)
		{
			text.text = "Bạn có muốn kết thúc trò chơi không?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 14)
		{
			text.text = "क्या आप चाहते है अपना खेल बंद करना निश्चत करे?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 15)
		{
			text.text = "Oyunu kapatmak istediğinizden emin misiniz?";
		}
	}
}
