/*
 * Moves a capsule down by a fixed step every frame. Touching the object named "NaveJogador" sets
 * that ship's power flag and removes the capsule, and reaching "ApagaInimigo" also removes it.
 */
using UnityEngine;

public class CapsulaPoder : MonoBehaviour {


	public Rigidbody2D RB2d;
	public float Velocidade;


	void Start () {
		Velocidade = 0.05f;
	}
	
	void Update () {
		transform.Translate (0, -Velocidade, 0);


	}
	void OnCollisionEnter2D (Collision2D col){

		if (col.gameObject.name == "NaveJogador") {


			ControleNave Nave = col.gameObject.GetComponent<ControleNave> ();
			Nave.Apoderado = true;
			Destroy (gameObject);
		}
		if (col.gameObject.name == "ApagaInimigo") {

			Destroy(gameObject);

		}

	}
}
