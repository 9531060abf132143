/*
 * Gives the dead body the material whose index is the last run of digits in its parent's name, so
 * "Enemy 2 (5)" picks deadBodyMaterials[5] and a name with no digits leaves index 0.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class EnemyDeathSound : MonoBehaviour {

	public AudioClip[] sounds;
	public Material[] deadBodyMaterials;
	int setMaterial;
	// Use this for initialization
	void Start () 
	{
		string[] split = Regex.Split(transform.parent.name, @"\D+");
		foreach (string value in split)
		{
			if (!string.IsNullOrEmpty(value))
			{
				setMaterial= int.Parse(value);
			}
		}
	
		gameObject.GetComponent<Renderer> ().material = deadBodyMaterials[setMaterial];
		Debug.Log (transform.parent.name+"Index"+setMaterial);
	}
	


}
