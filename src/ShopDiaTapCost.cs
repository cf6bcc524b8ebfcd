/*
 * Copies six price strings from hDataManager's sInappList into six text fields once at Start, in
 * order: index 0 goes to Buy1Cost and so on through index 5 to Buy6Cost. When the list is null,
 * the fields keep their scene text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopDiaTapCost : MonoBehaviour
{
	public GameObject Buy1Cost;
	public GameObject Buy2Cost;
	public GameObject Buy3Cost;
	public GameObject Buy4Cost;
	public GameObject Buy5Cost;
	public GameObject Buy6Cost;

	// Use this for initialization
	void Start ()
	{
		// Only null is checked, so the list must hold at least six entries when it is set.
		if(hDataManager.getInstance.sInappList != null)
		{
			Buy1Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[0];
			Buy2Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[1];
			Buy3Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[2];
			Buy4Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[3];
			Buy5Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[4];
			Buy6Cost.GetComponent<Text>().text = hDataManager.getInstance.sInappList[5];
		}
	}
}
