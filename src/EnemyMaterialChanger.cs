/*
 * Picks a random enemy material, with a wider choice on higher SelectLevel values, applies it, and
 * hands the chosen index to the parent's CharacterDamage.
 */
using UnityEngine;

public class EnemyMaterialChanger : MonoBehaviour {

	// Use this for initialization
	 
	public Material[] enemyMaterials;
	public int rand;
	public GameObject parentEnemy;
	void Start ()
	{
		if(PlayerPrefs.GetInt("SelectLevel") < enemyMaterials.Length)
		{
			if(PlayerPrefs.GetInt("SelectLevel") == 0)
			{
				// Random.Range with ints excludes the upper bound, so level 0 yields 0 or 1, level
				// 1 up to 2, level 2 up to 3, and level 3 any material but the last.
				rand = Random.Range(0, 2);
			}
			else if(PlayerPrefs.GetInt("SelectLevel") == 1)
			{
				rand = Random.Range(0, 3);
			}
			else if(PlayerPrefs.GetInt("SelectLevel") == 2)
			{
				rand = Random.Range(0, 4);
			}
			else if(PlayerPrefs.GetInt("SelectLevel") == 3)
			{
				rand = Random.Range(0, enemyMaterials.Length - 1);
			}
			else
			{
				rand = Random.Range(0, enemyMaterials.Length);
			}
		}
		else
		{
			rand = Random.Range(0, enemyMaterials.Length);
		}
		
	
		gameObject.GetComponent<Renderer> ().material = enemyMaterials[rand];
		parentEnemy.GetComponent<CharacterDamage>().damageBodyIndex = rand;
	}


	

	// Update is called once per frame
	void Update () {
		
	}
}
