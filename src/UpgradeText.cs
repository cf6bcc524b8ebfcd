/*
 * Fills the ball-count, rim-size and reward upgrade labels with text chosen by the saved language
 * code. Start runs the three setters once. Each setter reads
 * hDataManager.getInstance.iLanguageCode in every branch test and writes one literal per code.
 * Later language changes are not picked up by this component.
 */
using UnityEngine;

public class UpgradeText : MonoBehaviour {

	public GameObject _ballUpText;
	public GameObject _sizeUpText;
	public GameObject _bonusText;

	/// <summary>
	/// The order of these calls does not matter, since each touches only its own label.
	/// </summary>
	void Start () {
		BallUpTextSet ();
		SizeUpTextSet ();
		BonusTextSet ();
	}
	/// <summary>
	/// Sets the ball-count label. Codes 0 through 15 each map to one phrase, and any other value
	/// leaves the label's existing text in place.
	/// </summary>
	private void BallUpTextSet(){
		// _ballUpText must carry a UI Text component. Otherwise the lookup yields null and the
		// assignment throws whenever a code matches.
		UnityEngine.UI.Text text = _ballUpText.GetComponent
			<UnityEngine.UI.Text>();
		// Code 0 gives the English phrase. The chain is tested in order, so for code 15 the getter
		// is evaluated sixteen times.
		if (hDataManager.getInstance.iLanguageCode == 0) {
			text.text ="Increases number of balls";
		} else if (hDataManager.getInstance.iLanguageCode == 1) {
			// The parentheses around these literals have no effect on the assigned value.
			text.text =("공 개수 증가");
		} else if (hDataManager.getInstance.iLanguageCode == 2) {
			text.text =("ボール数増加");
		} else if (hDataManager.getInstance.iLanguageCode == 3) {
			text.text =("球數增加");
		} else if (hDataManager.getInstance.iLanguageCode == 4) {
			text.text =("Aumenta el número de balones");
		} else if (hDataManager.getInstance.iLanguageCode == 5) {
			text.text =("Увеличивает количество мячей");
		} else if (hDataManager.getInstance.iLanguageCode == 6) {
			text.text =("Aumenta número de bolas");
		} else if (hDataManager.getInstance.iLanguageCode == 7) {
			text.text =("Erhöht Anzahl der Bälle");
		} else if (hDataManager.getInstance.iLanguageCode == 8) {
			text.text =("Augmente le nombre de ballons");
		} else if (hDataManager.getInstance.iLanguageCode == 9) {
			text.text =("球数增加");
		} else if (hDataManager.getInstance.iLanguageCode == 10) {
			text.text =("Aumenta il numero di palloni");
		} else if (hDataManager.getInstance.iLanguageCode == 11) {
			text.text =("เพิ่มจำนวนบอล");
		} else if (hDataManager.getInstance.iLanguageCode == 12) {
			text.text =("Meningkatkan jumlah bola");
		} else if (hDataManager.getInstance.iLanguageCode == 13) {
			text.text =("Tăng số bóng");
		} else if (hDataManager.getInstance.iLanguageCode == 14) {
			text.text =("गेंदों की संख्या बढ़ता है");
		} else if (hDataManager.getInstance.iLanguageCode == 15) {
			text.text =("Topların sayısını arttırır");
		}
	}
	/// <summary>
	/// Applies the same code-to-phrase pattern to the rim-size label. The code numbers match across
	/// all three methods, which keeps every label in one language.
	/// </summary>
	private void SizeUpTextSet(){
		UnityEngine.UI.Text text = _sizeUpText.GetComponent
			<UnityEngine.UI.Text>();
		// A code outside 0–15, such as 16, matches no branch and leaves the rim label as authored
		// in the scene.
		if (hDataManager.getInstance.iLanguageCode == 0) {
			text.text ="Increases rim size";
		} else if (hDataManager.getInstance.iLanguageCode == 1) {
			text.text =("링 사이즈 증가");
		} else if (hDataManager.getInstance.iLanguageCode == 2) {
			text.text =("リムのサイズ拡大");
		} else if (hDataManager.getInstance.iLanguageCode == 3) {
			text.text =("籃圈尺寸加大");
		} else if (hDataManager.getInstance.iLanguageCode == 4) {
			text.text =("Aumenta el tamaño del aro");
		} else if (hDataManager.getInstance.iLanguageCode == 5) {
			text.text =("Увеличивает размер кольца");
		} else if (hDataManager.getInstance.iLanguageCode == 6) {
			text.text =("Aumenta tamanho de aro de basquete");
		} else if (hDataManager.getInstance.iLanguageCode == 7) {
			text.text =("Erhöht Randgröße");
		} else if (hDataManager.getInstance.iLanguageCode == 8) {
			text.text =("Augmente la taille du panier");
		} else if (hDataManager.getInstance.iLanguageCode == 9) {
			text.text =("篮圈大小增加 ");
		} else if (hDataManager.getInstance.iLanguageCode == 10) {
			text.text =("Aumenta la dimensione del canestro");
		} else if (hDataManager.getInstance.iLanguageCode == 11) {
			text.text =("เพิ่มขนาดห่วงบอล");
		} else if (hDataManager.getInstance.iLanguageCode == 12) {
			text.text =("Meningkatkan ukuran pinggiran keranjang");
		} else if (hDataManager.getInstance.iLanguageCode == 13) {
			text.text =("Tăng kích cỡ rổ");
		} else if (hDataManager.getInstance.iLanguageCode == 14) {
			text.text =("रिम आकार बढ़ता है");
		} else if (hDataManager.getInstance.iLanguageCode == 15) {
			text.text =("Çember genişliğini arttırır");
		}
	}
	/// <summary>
	/// Sets the rewards label from the same sixteen-code table. Adding a language means adding a
	/// branch to each of the three methods.
	/// </summary>
	private void BonusTextSet(){
		UnityEngine.UI.Text text = _bonusText.GetComponent
			<UnityEngine.UI.Text>();
		// Like its siblings, this chain has no final else, so no fallback language is applied.
		if (hDataManager.getInstance.iLanguageCode == 0) {
			text.text ="Increases rewards";
		} else if (hDataManager.getInstance.iLanguageCode == 1) {
			text.text =("획득 보상 증가");
		} else if (hDataManager.getInstance.iLanguageCode == 2) {
			text.text =("獲得報酬アップ");
		} else if (hDataManager.getInstance.iLanguageCode == 3) {
			text.text =("獲得獎勵增加");
		} else if (hDataManager.getInstance.iLanguageCode == 4) {
			text.text =("Aumenta las recompensas");
		} else if (hDataManager.getInstance.iLanguageCode == 5) {
			text.text =("Увеличивает награды");
		} else if (hDataManager.getInstance.iLanguageCode == 6) {
			text.text =("Aumenta recompensas");
		} else if (hDataManager.getInstance.iLanguageCode == 7) {
			text.text =("Erhöht Belohnungen");
		} else if (hDataManager.getInstance.iLanguageCode == 8) {
			text.text =("Augmente les récompenses");
		} else if (hDataManager.getInstance.iLanguageCode == 9) {
			text.text =("获得奖励增加");
		} else if (hDataManager.getInstance.iLanguageCode == 10) {
			text.text =("Aumenta i premi");
		} else if (hDataManager.getInstance.iLanguageCode == 11) {
			text.text =("เพิ่มรางวัล");
		} else if (hDataManager.getInstance.iLanguageCode == 12) {
			text.text =("Meningkatkan hadiah");
		} else if (hDataManager.getInstance.iLanguageCode == 13) {
			text.text =("Tăng phần thưởng");
		} else if (hDataManager.getInstance.iLanguageCode == 14) {
			text.text =("रपुरस्कार बढ़ता है");
		} else if (hDataManager.getInstance.iLanguageCode == 15) {
			// Code 15 is the last entry shared by all three tables.
			text.text =("Ödülleri arttırır");
		}
	}

}
