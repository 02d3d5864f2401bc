/*
 * Sways sideways with a sine velocity of amplitude 10. At start and every 7.5 seconds after that,
 * it instantiates one of four enemy prefabs picked at random. The Atirou flag keeps only one spawn
 * coroutine alive at a time.
 */
using UnityEngine;
using System.Collections;

public class CriaInimigo : MonoBehaviour {



	public int Tipo;


	public GameObject Inimigo1;
	public GameObject Inimigo2;
	public GameObject Inimigo7;
	public GameObject Inimigo8;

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
		VariacaoMovimento += 0.01f;

		if (!Atirou) {
			StartCoroutine (Atirar ());

		}
	}


	IEnumerator Atirar(){
		// Integer Range(1, 5) yields 1 to 4, one value for each case below, so each pass spawns
		// exactly one enemy with equal odds.
		Tipo = Random.Range (1, 5);

		switch (Tipo) {
		case(1):
			Instantiate (Inimigo1, transform.position, transform.rotation); 
			Atirou = true;
			break;
		case(2):
			Instantiate (Inimigo2, transform.position, transform.rotation); 
			Atirou = true;
				break;
		case(3):
			Instantiate (Inimigo7, transform.position, transform.rotation); 
			Atirou = true;
				break;
		case(4):
			Instantiate (Inimigo8, transform.position, transform.rotation); 
			Atirou = true;
				break;
		}


		yield return new WaitForSeconds (7.5f);
		Atirou = false;

	}
}
