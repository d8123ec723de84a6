/*
 * Stores bools in PlayerPrefs as the ints 1 and 0; reading treats only 1 as true, and the
 * two-argument GetBool returns the default when the key is absent.
 */
using UnityEngine;

public class PlayerPrefsHandler {

	// bool kyes
	
	public static void SetBool (string key, bool bol_val){

		PlayerPrefs.SetInt (key, bol_val ? 1 : 0);
		 
	}
	
	public static bool GetBool ( string key){
		return (PlayerPrefs.GetInt (key) ==  1) ? true: false;

	}
	
	public static bool GetBool (string key, bool default_value){  
		
		if ( PlayerPrefs.HasKey(key)) {
			return GetBool (key);
		} 
		else {
			return default_value;
		}
	}
}
