/*
 * Sways sideways with its phase growing 0.06 per frame. Starting immediately and every 15 seconds
 * after that, it spawns Inimigo9 or Inimigo0 with equal odds.
 */
using UnityEngine;
using System.Collections;

public class CriaInimigo4 : MonoBehaviour {



	public int Tipo;


		public GameObject Inimigo9;
		public GameObject Inimigo0;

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
		// At 0.06 per frame, one sway cycle takes about 2π/0.18 ≈ 35 frames.
		VariacaoMovimento += 0.06f;

		if (!Atirou) {
			StartCoroutine (Atirar ());

		}
	}


	IEnumerator Atirar(){
		Tipo = Random.Range (1, 3);

		switch (Tipo) {
		case(1):
			Instantiate (Inimigo9, transform.position, transform.rotation); 
			Atirou = true;
			break;
		case(2):
			Instantiate (Inimigo0, transform.position, transform.rotation); 
			Atirou = true;
			break;
		}


		yield return new WaitForSeconds (15f);
		Atirou = false;

	}
}
