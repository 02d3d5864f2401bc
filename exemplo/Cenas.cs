// The engine's part: builds the three scenes in code, with each script's fields set as the
// inspector would. No art: an object is its name, position and collider box.
using UnityEngine;
using UnityEngine.UI;

public static class Cenas {

	/// <summary>
	/// Enemies go on Inimigo and the edge boxes made by Apaga go on ApagaInimigo; the ship's layer
	/// 8 gets no name here.
	/// </summary>
	public const int Inimigo = 9, ApagaInimigo = 10;

	/// <summary>
	/// Must run before any scene loads. Engine.Frame looks a builder up by the name that LoadScene
	/// passed, so a scene that was never added throws KeyNotFoundException; running Registra again
	/// only overwrites the same entries.
	/// </summary>
	public static void Registra () {
		Engine.NameLayer (Inimigo, "Inimigo");
		Engine.NameLayer (ApagaInimigo, "ApagaInimigo");
		Engine.AddScene ("Titulo", Titulo);
		Engine.AddScene ("SalaTeste", SalaTeste);
		Engine.AddScene ("Placar", Placar);
	}

	static void Titulo () {
		OrdemLogos ordem = Objeto ("OrdemLogos", 0, 0).AddComponent<OrdemLogos> ();
		ordem.Prirezo = Objeto ("Prirezo", 0, 0).AddComponent<Image> ();
		ordem.Aviso = Texto ("Aviso", 0, 0, null);
		// Both start faded out, for the intro to fade them in.
		ordem.Prirezo.CrossFadeAlpha (0, 0, false);
		ordem.Aviso.CrossFadeAlpha (0, 0, false);
		ordem.EsperaTitulo = Objeto ("EsperaTitulo", 0, 0);
		ordem.ParaTitulo = Inativo (Caixa (Objeto ("ParaTitulo", 0, 2), 1, 1));

		// TituloAparece and its Rigidbody2D sit on Fundo, so they only run once Fundo is
		// activated, because Engine.Frame skips objects that are not active in the hierarchy.
		GameObject fundo = Inativo (Caixa (Objeto ("Fundo", 8, 2), 1, 1));
		ordem.Fundo = fundo;
		TituloAparece titulo = fundo.AddComponent<TituloAparece> ();
		titulo.RB2d = fundo.AddComponent<Rigidbody2D> ();
		titulo.Titulo = Filho ("Titulo", fundo, 8, 2);
		titulo.AperteEspaco = Inativo (Objeto ("AperteEspaco", 0, -1));
		titulo.TextoFeito = Inativo (Objeto ("TextoFeito", 0, -3));
		titulo.Caixa1 = Inativo (Objeto ("Caixa1", -4, -2));
		titulo.Caixa2 = Inativo (Objeto ("Caixa2", 0, -2));
		titulo.Caixa3 = Inativo (Objeto ("Caixa3", 4, -2));
		titulo.Selecionador = Inativo (Objeto ("Seta", -4, -3.5f));
		SetaModo seta = titulo.Selecionador.AddComponent<SetaModo> ();
		// The arrow's three stops are children of the Caixa objects, so they are inactive with
		// them, but their positions can be read at any time; each stop is 1.5 below its Caixa
		// (-3.5 against -2).
		seta.LocalS1 = Filho ("LocalS1", titulo.Caixa1, -4, -3.5f);
		seta.LocalS2 = Filho ("LocalS2", titulo.Caixa2, 0, -3.5f);
		seta.LocalS3 = Filho ("LocalS3", titulo.Caixa3, 4, -3.5f);
	}

	static void SalaTeste () {
		// Engine.Prefab keeps the explosion out of the scene, so it never runs or collides; only
		// its Instantiate copies do, and the ship and all ten enemies share this one prefab.
		GameObject explosao = Engine.Prefab ("Explosao");
		FimExplosao fim = explosao.AddComponent<FimExplosao> ();
		fim.Animador = explosao.AddComponent<Animator> ();
		fim.Som = explosao.AddComponent<AudioSource> ();
		GameObject[] inimigos = new GameObject[10];
		// Ten enemy prefabs indexed by type 0 to 9; each gets a 1x1 box, a Rigidbody2D and the
		// Inimigo layer, which Engine.Copy passes on to every copy.
		for (int tipo = 0; tipo < 10; tipo++) {
			inimigos[tipo] = Caixa (Engine.Prefab ("Inimigo" + tipo), 1, 1);
			inimigos[tipo].layer = Inimigo;
			InimigoComportamento comportamento = inimigos[tipo].AddComponent<InimigoComportamento> ();
			comportamento.Tipo = tipo;
			comportamento.Explosao = explosao;
			inimigos[tipo].AddComponent<Rigidbody2D> ();
		}
		GameObject capsula = Caixa (Engine.Prefab ("Capsula"), 1, 1);
		capsula.AddComponent<CapsulaPoder> ().RB2d = capsula.AddComponent<Rigidbody2D> ();
		GameObject[] decoracoes = new GameObject[4];
		for (int tipo = 1; tipo < 4; tipo++) {
			decoracoes[tipo] = Caixa (Engine.Prefab ("Decoracao" + tipo), 1, 1);
			decoracoes[tipo].AddComponent<ComportamentoDecoracao> ().Tipo = tipo;
		}

		Caixa (Objeto ("FundoRepetitivo", 0, 0), 1, 1).AddComponent<FundoRepetitivo> ().Velocidade = -0.02f;
		// ResetaFundo has no script, so any reaction to it comes from the background's own
		// OnCollisionEnter2D, which Engine calls on both boxes; their 1x1 boxes overlap once the
		// background is below y = -9.
		Caixa (Objeto ("ResetaFundo", 0, -10), 1, 1);

		GameObject nave = Caixa (Objeto ("NaveJogador", 0, -5), 1, 1);
		nave.layer = 8;
		ControleNave controle = nave.AddComponent<ControleNave> ();
		nave.AddComponent<Rigidbody2D> ();
		// The polygon collider and sprite renderer take no part in overlap tests or drawing; only
		// their enabled flags matter, and the tests read those flags.
		nave.AddComponent<PolygonCollider2D> ();
		nave.AddComponent<SpriteRenderer> ();
		controle.Animador = nave.AddComponent<Animator> ();
		// BocaTiro and Escudo are children, so they move with the ship; BocaTiro stays 0.8 above
		// the ship's centre (-4.2 against -5).
		controle.BocaTiro = Filho ("BocaTiro", nave, 0, -4.2f);
		controle.Escudo = Inativo (Filho ("Escudo", nave, 0, -5));
		controle.Tiro = Tiro ("Tiro", 1);
		controle.Poder = Tiro ("Poder", 2);
		controle.Explosao = explosao;
		controle.PontuacaoTexto = Texto ("PontuacaoTexto", -8, 7, "0");
		controle.VidasTexto = Texto ("VidasTexto", -4, 7, "3");
		controle.TempoTexto = Texto ("TempoTexto", 8, 7, "100");
		controle.GameOverTexto = Texto ("GameOverTexto", 0, 0, "");
		controle.Pedidor = Objeto ("Pedidor", 8, 5);
		// Pedidor moves by velocity but has no box, so it never collides; its two texts are
		// parented after being made, which keeps them 0.5 above and below it.
		controle.Pedidor.AddComponent<EstaticaPedidor> ().RB2d = controle.Pedidor.AddComponent<Rigidbody2D> ();
		controle.PrecisaTexto = Texto ("PrecisaTexto", 8, 5.5f, "");
		controle.PrecisaTexto.transform.parent = controle.Pedidor.transform;
		controle.ParImparTexto = Texto ("ParImparTexto", 8, 4.5f, "");
		controle.ParImparTexto.transform.parent = controle.Pedidor.transform;
		controle.MusicaFase = Objeto ("MusicaFase", 0, 0).AddComponent<AudioSource> ();

		// The four spawners share the ten enemy prefabs, four in the first and two in each of the
		// others, one slot per type; each spawner has a body but no box, so it moves without
		// colliding.
		CriaInimigo cria = Objeto ("CriaInimigo", -8, 7).AddComponent<CriaInimigo> ();
		cria.RB2d = cria.gameObject.AddComponent<Rigidbody2D> ();
		cria.Inimigo1 = inimigos[1];
		cria.Inimigo2 = inimigos[2];
		cria.Inimigo7 = inimigos[7];
		cria.Inimigo8 = inimigos[8];
		CriaInimigo2 cria2 = Objeto ("CriaInimigo2", -6, 7).AddComponent<CriaInimigo2> ();
		cria2.RB2d = cria2.gameObject.AddComponent<Rigidbody2D> ();
		cria2.Inimigo3 = inimigos[3];
		cria2.Inimigo4 = inimigos[4];
		CriaInimigo3 cria3 = Objeto ("CriaInimigo3", 11, 1).AddComponent<CriaInimigo3> ();
		cria3.RB2d = cria3.gameObject.AddComponent<Rigidbody2D> ();
		cria3.Inimigo5 = inimigos[5];
		cria3.Inimigo6 = inimigos[6];
		CriaInimigo4 cria4 = Objeto ("CriaInimigo4", 3, 7).AddComponent<CriaInimigo4> ();
		cria4.RB2d = cria4.gameObject.AddComponent<Rigidbody2D> ();
		cria4.Inimigo9 = inimigos[9];
		cria4.Inimigo0 = inimigos[0];
		Objeto ("CriaCapsula", -2, 7).AddComponent<CriaCapsula> ().Capsula = capsula;

		CriarDecoracoes decora = Objeto ("CriarDecoracoes", -6, 7).AddComponent<CriarDecoracoes> ();
		decora.RB2d = decora.gameObject.AddComponent<Rigidbody2D> ();
		decora.alvo1 = decoracoes[1];
		decora.alvo2 = decoracoes[2];
		decora.alvo3 = decoracoes[3];
		CriaDecoracoes2 decora2 = Objeto ("CriaDecoracoes2", 0, 7).AddComponent<CriaDecoracoes2> ();
		decora2.RB2d = decora2.gameObject.AddComponent<Rigidbody2D> ();
		decora2.alvo = decoracoes[2];
		CriaDecoracoes3 decora3 = Objeto ("CriaDecoracoes3", 11, -2).AddComponent<CriaDecoracoes3> ();
		decora3.RB2d = decora3.gameObject.AddComponent<Rigidbody2D> ();
		decora3.alvo = decoracoes[3];

		// Cleanup round the screen, and above it for the shots.
		Apaga (0, -9, 30, 1);
		// At 30 wide or 20 tall the edge boxes meet at the corners: the bottom one spans x from
		// -15 to 15, and the sides at x = ±13 span y from -10 to 10.
		Apaga (-13, 0, 1, 20);
		Apaga (13, 0, 1, 20);
		Apaga (0, 10, 30, 1);
		// ApagaTiro keeps the default layer, not ApagaInimigo, and at y = 9 it lies one unit
		// inside the top edge, so a rising shot meets it first.
		Caixa (Objeto ("ApagaTiro", 0, 9), 30, 1);
	}

	static void Placar () {
		DigitarNomePlacar digitar = Objeto ("DigitarNomePlacar", 0, 2).AddComponent<DigitarNomePlacar> ();
		digitar.gameObject.AddComponent<InputField> ();
		digitar.DigiteNomeTexto = Texto ("DigiteNomeTexto", 0, 3, "DIGITE SEU NOME:");
		digitar.MaioresHeroisTexto = Texto ("MaioresHeroisTexto", 0, 4, "MAIORES HERÓIS");
		digitar.DoModoTexto = Texto ("DoModoTexto", 0, 3, "");
		digitar.NomeJogadorTexto = Texto ("NomeJogadorTexto", -2, 1, "Recordista");
		digitar.PontosJogadorTexto = Texto ("PontosJogadorTexto", 2, 1, "0");
		digitar.DesafioTexto = Texto ("DesafioTexto", 0, -2, "SUPERE O RECORDE!");
		foreach (Text oculto in new Text[] { digitar.MaioresHeroisTexto, digitar.DoModoTexto, digitar.NomeJogadorTexto, digitar.PontosJogadorTexto, digitar.DesafioTexto }) {
			oculto.gameObject.SetActive (false);
		}
		// Shown with the scoreboard, so it starts after the name is taken.
		VerificarPlacar verificar = digitar.PontosJogadorTexto.gameObject.AddComponent<VerificarPlacar> ();
		verificar.NomeJogadorTexto = digitar.NomeJogadorTexto;
		verificar.PontosJogadorTexto = digitar.PontosJogadorTexto;
	}

	/// <summary>
	/// Every helper starts here: the GameObject constructor adds the object to Engine's scene list,
	/// so it is part of the current scene at once, at z = 0.
	/// </summary>
	static GameObject Objeto (string nome, float x, float y) {
		GameObject objeto = new GameObject (nome);
		objeto.transform.position = new Vector3 (x, y, 0);
		return objeto;
	}

	/// <summary>
	/// The parent setter keeps the world position, so x and y are world coordinates, not offsets
	/// from the parent.
	/// </summary>
	static GameObject Filho (string nome, GameObject pai, float x, float y) {
		GameObject filho = Objeto (nome, x, y);
		filho.transform.parent = pai.transform;
		return filho;
	}

	static GameObject Caixa (GameObject objeto, float largura, float altura) {
		objeto.AddComponent<BoxCollider2D> ().size = new Vector2 (largura, altura);
		return objeto;
	}

	static GameObject Inativo (GameObject objeto) {
		objeto.SetActive (false);
		return objeto;
	}

	/// <summary>
	/// A null texto leaves text null, and Programa.Mostra then leaves it out; Aviso is built that
	/// way.
	/// </summary>
	static Text Texto (string nome, float x, float y, string texto) {
		Text componente = Objeto (nome, x, y).AddComponent<Text> ();
		componente.text = texto;
		return componente;
	}

	static GameObject Tiro (string nome, int tipo) {
		GameObject tiro = Caixa (Engine.Prefab (nome), 0.3f, 0.6f);
		tiro.AddComponent<MovimentoTiro> ().Tipo = tipo;
		return tiro;
	}

	static void Apaga (float x, float y, float largura, float altura) {
		Caixa (Objeto ("ApagaInimigo", x, y), largura, altura).layer = ApagaInimigo;
	}
}
