/*
 * Moves this object 0.1 world units up on Managerr.OnClicked and 0.1 down on
 * Managerr.OnClickedLeft.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionChanger : MonoBehaviour {
	/// <summary>
	/// Paired with OnDisable's removal, so a disabled object no longer moves on clicks.
	/// </summary>
	void OnEnable(){Managerr.OnClicked += Pos;Managerr.OnClickedLeft += PosLeft;}
	void OnDisable(){Managerr.OnClicked -= Pos;Managerr.OnClickedLeft -= PosLeft;}
	void Update(){}
	void Pos(){
		Vector3 pos = new Vector3(0,0.1f,0);
		transform.position += pos;}
	void PosLeft(){
		Vector3 pos = new Vector3(0,-0.1f,0);
		transform.position += pos;
	}
}
