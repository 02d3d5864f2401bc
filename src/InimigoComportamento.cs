/*
 * Moves an enemy each frame according to Tipo. A collision with the "ApagaInimigo" layer marks it
 * dead, and the next Update spawns an explosion and destroys it. ControleNave also reads Tipo to
 * add or subtract score.
 */
using UnityEngine;
using System.Collections;

public class InimigoComportamento : MonoBehaviour {



	public int Tipo;
	public bool Morreu;


	public GameObject Explosao;

	public float VariacaoMovimento;

	public Vector2 PosicaoComeco;

	public Rigidbody2D RB2d;

	// Use this for initialization
	void Start () {
	
		Morreu = false;

		// Types 7 and 8 therefore start with a sideways speed of 10·sin(6) ≈ -2.8.
		VariacaoMovimento = 2;

		PosicaoComeco = transform.position;
		RB2d = GetComponent<Rigidbody2D>();
	}



	// Update is called once per frame
	void Update () {
		// Tipos 1 to 6 translate by fixed steps each frame. Tipos 7 and 8 set a sine sideways
		// velocity with a steady downward drift of 1.8. Tipos 9 and 0 run ParaMexe.
		switch(Tipo){
		case(1):
			transform.Translate (0, -0.04f, 0);
			break;
		case(2):
			transform.Translate (0, -0.04f, 0);
			break;
		case(3):
			transform.Translate (0.04f, -0.06f, 0);
			break;
		case(4):
			transform.Translate (0.04f, -0.06f, 0);
			break;
		case(5):
			transform.Translate (-0.1f, 0, 0);
			break;
		case(6):
			transform.Translate (-0.1f, 0, 0);
			break;
		case(7):
			RB2d.velocity = new Vector2 (10 * Mathf.Sin (VariacaoMovimento * 3), -1.8f);
			VariacaoMovimento += 0.03f;
			break;
		case(8):
			RB2d.velocity = new Vector2 (10 * Mathf.Sin (VariacaoMovimento * 3), -1.8f);
			VariacaoMovimento += 0.03f;
			break;
		case(9):
			// A new ParaMexe starts every frame, and each one adds its own 0.4 step three seconds
			// later. After the first three seconds, the enemy therefore drops 0.4 per frame.
			StartCoroutine (ParaMexe());
			break;
		case(0):
			StartCoroutine (ParaMexe());
			break;
		}

		// The explosion appears where the enemy stands in the first Update after the hit.
		if (Morreu) {


			Instantiate (Explosao, transform.position, transform.rotation);

			Destroy (gameObject);

		}



	}


	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.layer == LayerMask.NameToLayer ("ApagaInimigo")) {

			Morreu = true;

		}
	}

	IEnumerator ParaMexe (){
		transform.Translate (0, 0, 0);
		yield return new WaitForSeconds (3);
		transform.Translate (0, -0.4f, 0);
	}
}
