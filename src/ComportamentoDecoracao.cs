/*
 * Drifts a decoration each frame in a direction chosen by Tipo, and destroys it when it collides
 * with anything on the "ApagaInimigo" layer.
 */
using UnityEngine;

public class ComportamentoDecoracao : MonoBehaviour {



	public int Tipo;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any Tipo other than 1, 2 or 3 leaves the object where it is.
		switch(Tipo){
		case(1):
			transform.Translate (-0.09f, 0.09f, 0);
			break;
		case(2):
			transform.Translate (0, -0.02f, 0);
			break;
		case(3):
			transform.Translate (-0.04f, -0.01f, 0);
			break;
		}



	}

	void OnCollisionEnter2D (Collision2D col){


		if (col.gameObject.layer == LayerMask.NameToLayer ("ApagaInimigo")) {
			Destroy (gameObject);
		}

	}

}
