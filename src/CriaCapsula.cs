/*
 * Spawns a capsule at this object's position right away and then every 20 seconds. Atirou keeps a
 * single timer coroutine running at a time.
 */
using UnityEngine;
using System.Collections;

public class CriaCapsula : MonoBehaviour {


	public GameObject Capsula;
	public bool Atirou;



	void Start () {
		Atirou = false;
	}
	

	void Update () {
		if (!Atirou) {
			StartCoroutine (Atirar ());
		}
		
	}


	IEnumerator Atirar(){
		
			Instantiate (Capsula, transform.position, transform.rotation);
			Atirou = true;
		yield return new WaitForSeconds (20f);
		Atirou = false;
		
	}
}
