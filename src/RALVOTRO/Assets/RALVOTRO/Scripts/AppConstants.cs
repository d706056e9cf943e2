/*
 * Holds shared string constants: preference key names, a dialog item key, and the message text
 * used for a social share.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {
	public const string DIALOG_ITEM_FLAVOR="flavor";
	public const string RATING_PREFS = "rating_pref_key";
	public const string IS_FIRST_TIME="isFirstTime";
	public const string FACEBOOK_TEXT="Hey friends! Do you like this beautiful car? Download now.\nhttps://play.google.com/store/apps/details?id=com.example.carwash.salon";
}
