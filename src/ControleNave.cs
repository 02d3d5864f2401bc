/*
 * Controls the player's ship: it turns axis input into velocity, fires a shot or a power shot on
 * Space, and changes the static score Pontos on each enemy hit according to the static rule string
 * Regra. A hit sets Morte, which Update turns into the End coroutine that explodes, respawns and
 * blinks the ship. Update also counts Tempo down. Once time or lives run out, it starts the
 * game-over sequence and schedules the scoreboard scene load. The static Pontos, Regra and
 * GameOver are also read by the scoreboard and explosion scripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleNave : MonoBehaviour {



	Rigidbody2D RB2d;

	public GameObject Tiro;
	public GameObject BocaTiro;

	/// <summary>
	/// Static fields survive a scene load, so the scoreboard script can read the final score after
	/// this scene is gone. Start resets it to zero for each new game.
	/// </summary>
	public static int Pontos;

	public bool Morte;

	public Animator Animador;
	public GameObject Explosao;

	/// <summary>
	/// Set by a capsule hit. While it is true the shield is shown, and the next Space press fires
	/// Poder instead of Tiro and clears the flag.
	/// </summary>
	public bool Apoderado;
	public GameObject Poder;

	public GameObject Escudo;

	public float Tempo;
	public int Vidas;

	public Vector3 PosicaoComeco;

	public bool Invencibilidade;

	public static bool GameOver;


	/// <summary>
	/// Compared against "Maxi", "Mini" and "ImparPar". Any other value hides the request panel and
	/// leaves the score unchanged on hits.
	/// </summary>
	public static string Regra;


	/// <summary>
	/// Only 1 or 2. The value 1 shows "ÍMPARES" and any other value shows "PARES".
	/// </summary>
	public static int NumeroPedido;


	public Text PontuacaoTexto;

	public Text VidasTexto;
	public Text TempoTexto;

	public Text ParImparTexto;
	public GameObject Pedidor;
	public Text PrecisaTexto;

	public Text GameOverTexto;

	/// <summary>
	/// Guards against starting more than one MudaNumeroPedido at a time. The coroutine sets it to
	/// true and clears it 20 seconds later.
	/// </summary>
	public bool MudaPedido;

	public AudioSource MusicaFase;



	// Use this for initialization
	void Start () {
		RB2d = GetComponent<Rigidbody2D> ();

		Morte = false;
		Apoderado = false;
		Vidas = 3;
		Tempo = 100;
		PosicaoComeco = transform.position;
		Invencibilidade = false;

		GameOver = false;

		Pontos = 0;

		GameOverTexto.text = string.Empty;

		MudaPedido = false;


	}

	// Update is called once per frame



	void Update () {

		PontuacaoTexto.text = Pontos.ToString();
		VidasTexto.text = Vidas.ToString ();
		TempoTexto.text = Tempo.ToString ();

		if (!MudaPedido) {

		// Restarting the coroutine each time the flag drops re-rolls NumeroPedido every 20
		// seconds, whatever the current rule is.
		StartCoroutine (MudaNumeroPedido	());	
		}

		if(Regra == "ImparPar"){
			Pedidor.SetActive(true);
			PrecisaTexto.text = "PROCURE:";
			if(NumeroPedido == 1){
				ParImparTexto.text = "ÍMPARES";
			}else{
				ParImparTexto.text = "PARES";
			}
		
		}else{
			Pedidor.SetActive(false);
			PrecisaTexto.text = string.Empty;
			ParImparTexto.text = string.Empty;
		
		}

		float eixoX = Input.GetAxis ("Horizontal");
		float eixoY = Input.GetAxis ("Vertical");
		
		Vector2 Direcao = new Vector2 (eixoX, eixoY);
		// The input axes range from -1 to 1, so the ship moves at up to 12 units per second on
		// each axis. A full diagonal reaches about 17.
		RB2d.velocity = Direcao * 12;

		ataque ();

		if (Morte) {
			// The colliders are switched off and the body is frozen so that no further hit arrives
			// while End plays. Morte is cleared right after, so End starts only once per death.
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<PolygonCollider2D>().enabled = false;

			RB2d.constraints = RigidbodyConstraints2D.FreezeAll;

			StartCoroutine (End ());

			Morte = false;



		}

		// Tempo falls by one per second of frame time. Starting from 100, the game therefore ends
		// after about 100 seconds unless the lives run out first.
		if (Tempo <= 0 || Vidas <= 0) {
			Tempo = Tempo;
			// The block runs until the ship is hidden, so the sequence and the load start only once.
			if (!GameOver) {
				StartCoroutine(SequenciaGameover());
				// Schedules the scoreboard scene load 6 seconds after game over begins.
				Invoke("EsperaPlacar", 6f);
			}
			GameOver = true;

			MusicaFase.Stop();

			GameOverTexto.text = "FIM DE JOGO";
		}else{
			Tempo = Tempo - 1 * Time.deltaTime;
		}




	}

	void ataque (){



		// The shield's visibility follows Apoderado every frame.
		if(Apoderado == true){
			Escudo.SetActive(true);

		}else{
			Escudo.SetActive(false);
		}

		if (Input.GetKeyDown (KeyCode.Space)) {

			if (!Apoderado) {
				Instantiate (Tiro, BocaTiro.transform.position, BocaTiro.transform.rotation);
			} else {
				Instantiate (Poder, BocaTiro.transform.position, BocaTiro.transform.rotation);
				Apoderado = false;
			}

		}
	}

	void EsperaPlacar(){
		SceneManager.LoadScene("Placar");
	}


	/// <summary>
	/// Plays the death animation and waits 0.6 s. It then hides the sprite, spawns an explosion,
	/// and after another 0.3 s moves the ship back to PosicaoComeco. The sprite then blinks in 0.01
	/// s steps before the colliders come back and the layer is set to 8.
	/// </summary>
	IEnumerator End (){



		Animador.Play ("AnimaçãoJogador 0");
		yield return new WaitForSeconds (0.6f);
		GetComponent<SpriteRenderer> ().enabled = false;
		Instantiate (Explosao, transform.position, transform.rotation);


		yield return new WaitForSeconds (0.3f);

		transform.position = PosicaoComeco;

		GetComponent<SpriteRenderer> ().enabled = true;
		RB2d.constraints = RigidbodyConstraints2D.None;
		// Only rotation stays frozen, so the ship can move again.
		RB2d.constraints = RigidbodyConstraints2D.FreezeRotation;
		// The colliders stay off during the blink, so the ship cannot be hit again until they are
		// turned back on below.
		GetComponent<BoxCollider2D>().enabled = false;
		GetComponent<PolygonCollider2D>().enabled = false;

		GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = true;		
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = true;		
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.01f);
		GetComponent<SpriteRenderer> ().enabled = true;		

		GetComponent<BoxCollider2D>().enabled = true;
		GetComponent<PolygonCollider2D>().enabled = true;

		gameObject.layer = 8;


	}

	/// <summary>
	/// Hides the ship 0.9 seconds after game over. This also stops this object's Update.
	/// </summary>
	IEnumerator SequenciaGameover(){
		yield return new WaitForSeconds (0.9f);
		gameObject.SetActive (false);
		yield return new WaitForSeconds (5f);





	}

	IEnumerator MudaNumeroPedido(){
		// Random.Range with integer arguments excludes the upper bound, so this yields 1 or 2.
		NumeroPedido = Random.Range (1, 3);
		MudaPedido = true;
		yield return new WaitForSeconds (20f);
		MudaPedido = false;
	}

	void OnCollisionEnter2D(Collision2D col){


		// Only collisions with the "Inimigo" layer cost a life, and each such hit also clears the
		// power flag.
		if (col.gameObject.layer == LayerMask.NameToLayer ("Inimigo")) {

			Apoderado = false;

			Morte = true;
			Vidas--;

			// Under "Maxi" and "ImparPar" the score drops by the enemy's Tipo, and under "Mini" it
			// rises by it. Tipo 0 leaves it unchanged. For example, hitting a Tipo 7 enemy adds 7
			// in "Mini" and subtracts 7 in "Maxi".
			switch(Regra){
			case("Maxi"):
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0) {
					Pontos = Pontos;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1) {
					Pontos--;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2) {
					Pontos = Pontos - 2;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3) {
					Pontos = Pontos - 3;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4) {
					Pontos = Pontos - 4;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5) {
					Pontos = Pontos - 5;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6) {
					Pontos = Pontos - 6;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7) {
					Pontos = Pontos - 7;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8) {
					Pontos = Pontos - 8;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9) {
					Pontos = Pontos - 9;
				}
				break;
			case("Mini"):
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0) {
					Pontos = Pontos;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1) {
					Pontos++;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2) {
					Pontos = Pontos + 2;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3) {
					Pontos = Pontos + 3;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4) {
					Pontos = Pontos + 4;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5) {
					Pontos = Pontos + 5;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6) {
					Pontos = Pontos + 6;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7) {
					Pontos = Pontos + 7;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8) {
					Pontos = Pontos + 8;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9) {
					Pontos = Pontos + 9;
				}
				break;
			case("ImparPar"):
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0) {
					Pontos = Pontos;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1) {
					Pontos--;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2) {
					Pontos = Pontos - 2;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3) {
					Pontos = Pontos - 3;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4) {
					Pontos = Pontos - 4;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5) {
					Pontos = Pontos - 5;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6) {
					Pontos = Pontos - 6;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7) {
					Pontos = Pontos - 7;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8) {
					Pontos = Pontos - 8;
				}
				if (col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9) {
					Pontos = Pontos - 9;
				}
				break;


			}



		}

	}
}
