using UnityEngine;
using System.Collections;

public class FimExplosao : MonoBehaviour {

	public Animator Animador;
	public AudioSource Som;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Animador.Play ("AnimaçãoExplosão");

		// Started every frame, so the object is destroyed 0.6 s after its first frame.
		StartCoroutine (End());

		// The explosion sound is silenced once game over is flagged.
		if (ControleNave.GameOver) {

			Som.Stop ();

		}


	}

	IEnumerator End(){

		yield return new WaitForSeconds (0.6f);
			
		Destroy (gameObject);
	}
}
