/*
 * Shows a single record for the current rule. The shown score starts at a fixed value for each
 * rule, and the score and name in DigitarNomePlacar replace it when they beat it. Space returns to
 * "Titulo".
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VerificarPlacar : MonoBehaviour {
	public Text NomeJogadorTexto, PontosJogadorTexto;
	public int PontosAgora;
	public string JogadorAgora;
	// Use this for initialization
	void Start () {
		PontosAgora = DigitarNomePlacar.PontosJogadorAtual;
		JogadorAgora = DigitarNomePlacar.NomeJogadorAtual;
		if(ControleNave.Regra == "Maxi"){PontosJogadorTexto.text = "244";}
		if(ControleNave.Regra == "Mini"){PontosJogadorTexto.text = "-1";}
		if(ControleNave.Regra == "ImparPar"){PontosJogadorTexto.text = "111";}
	}
	
	// Update is called once per frame
	void Update () {
		// The shown text is the value to beat. In Maxi, 250 replaces 244 and 200 does not. After a
		// replacement the text equals PontosAgora, so the test stays false.
		if(ControleNave.Regra == "Maxi" && PontosAgora > System.Convert.ToInt32(PontosJogadorTexto.text)){
			PontosJogadorTexto.text = PontosAgora.ToString();
			NomeJogadorTexto.text = JogadorAgora;
		}
		// Mini keeps the lower score, so only a result below -1 replaces it.
		if(ControleNave.Regra == "Mini" && PontosAgora < System.Convert.ToInt32(PontosJogadorTexto.text)){
			PontosJogadorTexto.text = PontosAgora.ToString();
			NomeJogadorTexto.text = JogadorAgora;
		}
		if(ControleNave.Regra == "ImparPar" && PontosAgora > System.Convert.ToInt32(PontosJogadorTexto.text)){
			PontosJogadorTexto.text = PontosAgora.ToString();
			NomeJogadorTexto.text = JogadorAgora;
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			SceneManager.LoadScene ("Titulo");
		}
	}
}
