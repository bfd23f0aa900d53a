/*
 * Saves the clicked camel type as "CamelType", then loads "UIDogSelection".
 */
using UnityEngine;

public class UICamelTypeSelection : MonoBehaviour {
	public void OnTypeClick(int camelType)
	{
		PlayerPrefs.SetInt("CamelType",camelType);
		Application.LoadLevel("UIDogSelection");
	}
}
