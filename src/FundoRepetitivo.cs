/*
 * Scrolls a background by Velocidade each frame. It snaps back to its starting position when it
 * collides with the object named "ResetaFundo", which makes the background loop.
 */
using UnityEngine;

public class FundoRepetitivo : MonoBehaviour {



	public float Velocidade;
	public Vector3 Posicao;


	void Start () {
		Posicao = transform.position;
		
	}
	

	void Update () {

		transform.Translate (0, Velocidade, 0);
		
	}

	void OnCollisionEnter2D (Collision2D col){


		if (col.gameObject.name == "ResetaFundo") {
			transform.position = Posicao;
		}	
	}
}
