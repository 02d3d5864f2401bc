/*
 * Slides the title left at 8 units per second until it hits an object named "ParaTitulo", then
 * shows a Space prompt. Space swaps the title for three boxes and a selector, but only while that
 * prompt is active.
 */
using UnityEngine;

public class TituloAparece : MonoBehaviour {
	public Rigidbody2D RB2d;
	public GameObject AperteEspaco, Titulo, TextoFeito;
	public GameObject Caixa1, Caixa2, Caixa3, Selecionador;
	// Use this for initialization
	void Start () {
		RB2d.velocity = new Vector3 (-8, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space) && AperteEspaco.active==true){
			AperteEspaco.SetActive(false);
			TextoFeito.SetActive(false);
			Titulo.SetActive(false);
			Caixa1.SetActive(true);
			Caixa2.SetActive(true);
			Caixa3.SetActive (true);
			Selecionador.SetActive(true);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.name == "ParaTitulo"){
			RB2d.velocity = new Vector3 (0, 0, 0);
			AperteEspaco.SetActive(true);
			TextoFeito.SetActive(true);
		}
	}
}
