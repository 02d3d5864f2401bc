/*
 * Bobs vertically with a sine velocity of amplitude 10. It drops one copy of alvo at its position
 * at start and every 60 seconds after that.
 */
using UnityEngine;
using System.Collections;

public class CriaDecoracoes3: MonoBehaviour {





	public Rigidbody2D RB2d;
	public float VariacaoMovimento;
	public GameObject alvo;

	public bool atirou;


	// Use this for initialization
	void Start () {
		atirou = false;
	}

	// Update is called once per frame
	void Update () {

		RB2d.velocity = new Vector2 (0, 10 * Mathf.Sin (VariacaoMovimento * 3));
		// At 0.03 per frame, one bob cycle takes about 2π/0.09 ≈ 70 frames.
		VariacaoMovimento += 0.03f;

		if (!atirou) {
			StartCoroutine (AtiraCoisas ());

		}
	}


	IEnumerator AtiraCoisas(){


		Instantiate (alvo, transform.position, transform.rotation); 
		atirou = true;
		yield return new WaitForSeconds (60f);
		atirou = false;

	}
}
