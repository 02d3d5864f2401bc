/*
 * Plays the opening splash in a 640x480 window. It fades the Prirezo image and then the Aviso text
 * in and out, and after about nine seconds swaps the waiting object for Fundo and ParaTitulo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class OrdemLogos : MonoBehaviour {
	public	Image Unity, Prirezo;
	public Text Aviso;
	public GameObject Fundo, EsperaTitulo, ParaTitulo;
	// Use this for initialization
	void Start () {
		Screen.SetResolution(640, 480, false);
		StartCoroutine(ApareceSome());
	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator ApareceSome() {
		Prirezo.CrossFadeAlpha(1,.5f, false);
		yield return new WaitForSeconds(2.0f);
		Prirezo.CrossFadeAlpha(0.0f,.5f, false);
		yield return new WaitForSeconds(.5f);
		// An alpha of zero in the color keeps the image hidden, whatever its crossfade alpha is.
		Prirezo.color = new Color(255,255,255,0);
		Aviso.CrossFadeAlpha(1,.5f, false);
		yield return new WaitForSeconds(4.0f);
		Aviso.CrossFadeAlpha(0.0f,.5f, false);
		yield return new WaitForSeconds(.5f);
		Aviso.color = new Color(255,255,255,0);
		yield return new WaitForSeconds(2.0f);
		Fundo.SetActive (true);
		ParaTitulo.SetActive(true);
		EsperaTitulo.SetActive(false);
	}
}
