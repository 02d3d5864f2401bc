/*
 * Sways sideways with a sine velocity whose phase grows 0.03 per frame. Starting immediately and
 * every 11.5 seconds after that, it spawns Inimigo3 or Inimigo4.
 */
using UnityEngine;
using System.Collections;

public class CriaInimigo2 : MonoBehaviour {



	public int Tipo;




	public GameObject Inimigo3;
	public GameObject Inimigo4;

	public bool Atirou;

	public Rigidbody2D RB2d;
	public float VariacaoMovimento;

	// Use this for initialization
	void Start () {
		Atirou = false;
	}

	// Update is called once per frame
	void Update () {

		RB2d.velocity = new Vector2 (10 * Mathf.Sin (VariacaoMovimento * 3), 0);
		VariacaoMovimento += 0.03f;

		if (!Atirou) {
			StartCoroutine (Atirar ());

		}
	}


	IEnumerator Atirar(){
		// Integer Range(1, 3) yields only 1 or 2, so one of the two cases always runs, each with
		// equal odds.
		Tipo = Random.Range (1, 3);

		switch (Tipo) {
		case(1):
			Instantiate (Inimigo3, transform.position, transform.rotation); 
			Atirou = true;
			break;
		case(2):
			Instantiate (Inimigo4, transform.position, transform.rotation); 
			Atirou = true;
			break;
		}


		yield return new WaitForSeconds (11.5f);
		Atirou = false;

	}
}
