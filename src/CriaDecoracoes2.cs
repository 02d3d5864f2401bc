/*
 * Sways sideways with a sine velocity of amplitude 10. It drops one copy of alvo at its position
 * at start and every 30 seconds after that.
 */
using UnityEngine;
using System.Collections;

public class CriaDecoracoes2 : MonoBehaviour {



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

		// The phase grows 0.01 per frame, so the sway depends on frame rate. One cycle takes about
		// 2π/0.03 ≈ 209 frames, roughly 3.5 seconds at 60 fps.
		RB2d.velocity = new Vector2 (10 * Mathf.Sin (VariacaoMovimento * 3), 0);
		VariacaoMovimento += 0.01f;

		if (!atirou) {
			StartCoroutine (AtiraCoisas ());
		
		}
	}


	IEnumerator AtiraCoisas(){
	

		Instantiate (alvo, transform.position, transform.rotation); 
		atirou = true;
		yield return new WaitForSeconds (30f);
		atirou = false;

	}
}
