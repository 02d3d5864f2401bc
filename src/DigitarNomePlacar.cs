/*
 * Copies the last game's static score from ControleNave into PontosJogadorAtual at start. When
 * Space is pressed, it stores this object's InputField text as the player's name and hides this
 * entry object. It then shows the heading, mode, name, score and challenge texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigitarNomePlacar : MonoBehaviour {

	public static string NomeJogadorAtual;
	public static int PontosJogadorAtual;

	public Text DigiteNomeTexto;
	public Text MaioresHeroisTexto;
	public Text DoModoTexto;
	public Text NomeJogadorTexto;

	public Text PontosJogadorTexto;
	public Text DesafioTexto;



	// Use this for initialization
	void Start () {




		PontosJogadorAtual = ControleNave.Pontos;

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {
			NomeJogadorAtual =GetComponent<InputField> ().text;

			DigiteNomeTexto.text=string.Empty;

			gameObject.SetActive(false);
			MaioresHeroisTexto.gameObject.SetActive(true);

			DoModoTexto.gameObject.SetActive(true);

			// The mode label follows ControleNave.Regra. For any other value, the text keeps
			// whatever it already had.
			if(ControleNave.Regra == "Maxi"){
				DoModoTexto.text = "do Modo Maximalista";
			}

			if(ControleNave.Regra == "Mini"){
				DoModoTexto.text = "do Modo Minimalista";
			}

			if(ControleNave.Regra == "ImparPar"){
				DoModoTexto.text = "do Modo Busca";
			}

			NomeJogadorTexto.gameObject.SetActive(true);
			PontosJogadorTexto.gameObject.SetActive(true);
			DesafioTexto.gameObject.SetActive(true);
		}


	}
}
