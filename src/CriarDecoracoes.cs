/*
 * Sways sideways with a sine velocity of amplitude 10. At start and every 16 seconds after that,
 * it drops one of three decoration prefabs chosen at random. The atirou flag keeps only one spawn
 * timer running at a time.
 */
using UnityEngine;
using System.Collections;

public class CriarDecoracoes : MonoBehaviour {



	public GameObject alvo1;
	public GameObject alvo2;
	public GameObject alvo3;
	public Rigidbody2D RB2d;
	public float VariacaoMovimento;

	public bool atirou;
	public int planeta;


	// Use this for initialization
	void Start () {
		atirou = false;
	}
	
	// Update is called once per frame
void Update () {

		RB2d.velocity = new Vector2 (10 * Mathf.Sin (VariacaoMovimento * 3), 0);
		VariacaoMovimento += 0.01f;

		if (!atirou) {
			StartCoroutine (AtiraCoisas ());
		
		}
	}


	IEnumerator AtiraCoisas(){
		// Integer Range(1, 4) yields 1, 2 or 3 with equal odds, so exactly one case below runs on
		// each pass.
		planeta = Random.Range (1, 4);

		switch (planeta) {
		case(1):
			Instantiate (alvo1, transform.position, transform.rotation); 
			atirou = true;
			break;
		case(2):
			Instantiate (alvo2, transform.position, transform.rotation); 
			atirou = true;
				break;
		case(3):
			Instantiate (alvo3, transform.position, transform.rotation); 
			atirou = true;
				break;
		}
		yield return new WaitForSeconds (16f);
		atirou = false;

	}
}
