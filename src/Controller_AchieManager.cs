/*
 * Marks each of sixteen achievements earned or locked by comparing the totals in
 * Controller_StaticValues against four thresholds per group and showing or hiding the Background
 * child of each Achie_n; GetLice passes the licence total through.
 */
using UnityEngine;

public class Controller_AchieManager : MonoBehaviour {

	// Achie_1-4: distance, 5-8: crashes, 9-12: deliveries, 13-16: engines unlocked.
	private int[] distanceNeeded = {1000, 10000, 50000, 100000};
	private int[] crashNeeded = {50, 100, 500, 1000};
	private int[] deliveryNeeded = {10, 50, 500, 1000};
	private int[] engineNeeded = {1, 2, 3, 4};

	public void OpenAchie(){
		GameObject achieMenu = GameObject.Find ("UI Root/Achievment");
		// For i = 1 with totalDistance 10000, Achie_2 (10000) is earned while Achie_3 (50000) is
		// not.
		for (int i = 0; i < 4; i++) {
			ShowAchie (achieMenu, i + 1, Controller_StaticValues.totalDistance >= distanceNeeded[i]);
			ShowAchie (achieMenu, i + 5, Controller_StaticValues.totalCrash >= crashNeeded[i]);
			ShowAchie (achieMenu, i + 9, Controller_StaticValues.totalDelivery >= deliveryNeeded[i]);
			ShowAchie (achieMenu, i + 13, Controller_StaticValues.totalCarValue >= engineNeeded[i]);
		}
	}

	private void ShowAchie(GameObject achieMenu, int achieNo, bool isEarned){
		// An active Background marks the achievement as locked, so it is shown only while the goal
		// is unmet.
		NGUITools.SetActive (achieMenu.transform.FindChild ("Achie_" + achieNo).transform.FindChild ("Background").gameObject, !isEarned);
	}

	public int GetLice(){
		return Controller_StaticValues.totalLicence;
	}
}
