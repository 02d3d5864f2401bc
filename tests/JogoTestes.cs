// The game's jobs through the scenes that the start (exemplo/) builds, run by its script commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so scenes are registered each time; Engine, Input and
/// the ControleNave fields are static and carry over between tests, and each test loads its own
/// scene before checking anything.
/// </summary>
public class JogoTestes {

	/// <summary>
	/// 0.02 s times 60 is 1.2, which rounds to one frame.
	/// </summary>
	const string Quadro = "espera 0.02";

	public JogoTestes () {
		Cenas.Registra ();
	}

	static void Roteiro (params string[] linhas) {
		foreach (string linha in linhas) {
			Programa.Executa (linha);
		}
	}

	/// <summary>
	/// Searches only the current scene, so prefabs are never found, and a name with no object
	/// throws.
	/// </summary>
	static GameObject Acha (string nome) {
		return Engine.Objects.First (o => o.name == nome);
	}

	static string Texto (string nome) {
		return Acha (nome).GetComponent<Text> ().text;
	}

	// Loads the scene and runs its first frame.
	static void Carrega (string cena, string regra) {
		ControleNave.Regra = regra;
		SceneManager.LoadScene (cena);
		// The first frame ends the old scene and builds the new one at its end; the second is the
		// new scene's first, running its Start and Update calls.
		Roteiro (Quadro, Quadro);
	}

	static ControleNave Nave () {
		return Acha ("NaveJogador").GetComponent<ControleNave> ();
	}

	// A copy of the enemy prefab of that number, taken from the spawner that holds it.
	static GameObject Inimigo (int tipo, float x, float y) {
		// Reads the first script on each object for a public field named Inimigo plus the type;
		// for example, type 9 comes from CriaInimigo4's Inimigo9.
		GameObject molde = Engine.Objects.Select (o => o.GetComponent<MonoBehaviour> ())
			.Select (c => c?.GetType ().GetField ("Inimigo" + tipo)?.GetValue (c)).OfType<GameObject> ().First ();
		return Object.Instantiate (molde, new Vector3 (x, y, 0), new Quaternion ());
	}

	[Fact]
	public void IntroMostraOFundoDepoisDoLogoEDoAviso () {
		Carrega ("Titulo", null);
		Assert.Equal (640, Screen.width);
		Roteiro ("espera 8.5");
		Assert.Equal (0, Acha ("Prirezo").GetComponent<Image> ().color.a);
		Assert.Equal (0, Acha ("Aviso").GetComponent<Text> ().crossFadeAlpha);
		Assert.False (Acha ("Fundo").active);
		Assert.True (Acha ("EsperaTitulo").active);
		Roteiro ("espera 0.6");
		Assert.True (Acha ("Fundo").active && Acha ("ParaTitulo").active);
		Assert.False (Acha ("EsperaTitulo").active);
	}

	[Fact]
	public void TituloSoAceitaEspacoDepoisDoAviso () {
		Carrega ("Titulo", null);
		Roteiro ("espera 9.1", "aperta Space");
		Assert.False (Acha ("AperteEspaco").active || Acha ("Caixa1").active);
		Roteiro ("espera 1");
		Assert.True (Acha ("AperteEspaco").active && Acha ("TextoFeito").active);
		Roteiro ("aperta Space");
		Assert.False (Acha ("AperteEspaco").active || Acha ("TextoFeito").active || Acha ("Titulo").active);
		Assert.True (Acha ("Caixa1").active && Acha ("Caixa2").active && Acha ("Caixa3").active && Acha ("Seta").active);
	}

	/// <summary>
	/// The arrow starts on box 1 and wraps: right goes to 2, left goes from 1 to 3, and three
	/// presses either way come back to 1; the box chosen sets ControleNave.Regra.
	/// </summary>
	[Theory]
	[InlineData ("RightArrow", 2, "Mini")]
	[InlineData ("LeftArrow", 3, "ImparPar")]
	[InlineData ("RightArrow RightArrow RightArrow", 1, "Maxi")]
	[InlineData ("LeftArrow LeftArrow LeftArrow", 1, "Maxi")]
	public void SetaDaVoltaEEscolheOModo (string teclas, int caixa, string regra) {
		Carrega ("Titulo", null);
		// Seta is activated during that frame's Update, so its SetaModo first starts in the
		// following frame; Quadro gives it that frame before any arrow key.
		Roteiro ("espera 10.5", "aperta Space", Quadro);
		foreach (string tecla in teclas.Split (' ')) {
			Roteiro ("aperta " + tecla);
		}
		Roteiro (Quadro);
		Assert.Equal (Acha ("LocalS" + caixa).transform.position.x, Acha ("Seta").transform.position.x);
		Roteiro ("aperta Space");
		Assert.Equal ("SalaTeste", Engine.Scene);
		Assert.Equal (regra, ControleNave.Regra);
	}

	[Fact]
	public void NaveAndaAtiraEMostraOPainel () {
		Carrega ("SalaTeste", "Maxi");
		// From (0, -5), 30 frames right and 15 up reach about (6, -2), near 12 units a second each
		// way.
		Roteiro ("segura RightArrow 0.5", "segura UpArrow 0.25");
		Vector3 posicao = Acha ("NaveJogador").transform.position;
		Assert.InRange (posicao.x, 5.5f, 6.5f);
		Assert.InRange (posicao.y, -2.5f, -1.5f);
		Roteiro ("aperta Space");
		Assert.Equal (Acha ("BocaTiro").transform.position.x, Acha ("Tiro(Clone)").transform.position.x);
		Assert.Equal ("0", Texto ("PontuacaoTexto"));
		Assert.Equal ("3", Texto ("VidasTexto"));
		// By now the scene has run 47 frames (the first, 30 and 15 of keys and one of Space),
		// which is 0.78 s and leaves about 99.22 of 100.
		Assert.InRange (float.Parse (Texto ("TempoTexto")), 99.2f, 99.25f);
	}

	/// <summary>
	/// Shot points: Maxi adds the type, Mini takes it away, and ImparPar adds it when the parity
	/// matches the request (1 odd, 2 even) and takes it away otherwise; type 0 changes nothing.
	/// </summary>
	[Theory]
	[InlineData ("Maxi", 1, 9, 9)]
	[InlineData ("Mini", 1, 9, -9)]
	[InlineData ("ImparPar", 1, 9, 9)]
	[InlineData ("ImparPar", 1, 2, -2)]
	[InlineData ("ImparPar", 2, 9, -9)]
	[InlineData ("ImparPar", 2, 2, 2)]
	[InlineData ("Maxi", 1, 0, 0)]
	public void TiroMudaOsPontosPelaRegraESomeComOInimigo (string regra, int pedido, int tipo, int pontos) {
		Carrega ("SalaTeste", regra);
		ControleNave.NumeroPedido = pedido;
		GameObject alvo = Inimigo (tipo, 0, -3);
		Roteiro ("aperta Space", "espera 0.1");
		Assert.Equal (pontos, ControleNave.Pontos);
		// Destroyed objects leave Engine.Objects at the end of their frame, so their absence here
		// shows that both the enemy and the shot were destroyed.
		Assert.DoesNotContain (alvo, Engine.Objects);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "Tiro(Clone)");
		Assert.Contains (Engine.Objects, o => o.name == "Explosao(Clone)");
	}

	[Fact]
	public void InimigoNaNaveTiraUmaVidaEANaveVoltaAoComeco () {
		Carrega ("SalaTeste", "Maxi");
		ControleNave nave = Nave ();
		Roteiro ("segura RightArrow 0.25");
		nave.Apoderado = true;
		// Put on the ship's x at y = -5 so the boxes overlap in the next frame.
		Inimigo (9, nave.transform.position.x, -5);
		Roteiro (Quadro);
		Assert.Equal (2, nave.Vidas);
		Assert.False (nave.Apoderado || nave.GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal ("AnimaçãoJogador 0", nave.Animador.state);
		// Cleared so that the later check that the layer is 8 shows the respawn put it back.
		nave.gameObject.layer = 0;
		Roteiro ("espera 0.7");
		Assert.Contains (Engine.Objects, o => o.name == "Explosao(Clone)");
		Assert.False (nave.GetComponent<SpriteRenderer> ().enabled);
		Roteiro ("espera 0.5");
		Assert.Equal ((0f, -5f), (nave.transform.position.x, nave.transform.position.y));
		Assert.True (nave.GetComponent<SpriteRenderer> ().enabled && nave.GetComponent<BoxCollider2D> ().enabled && nave.GetComponent<PolygonCollider2D> ().enabled);
		Assert.Equal (8, nave.gameObject.layer);
	}

	/// <summary>
	/// On a crash, in these rows, Maxi loses the type, Mini gains it, and ImparPar loses it whether
	/// or not the parity matches.
	/// </summary>
	[Theory]
	[InlineData ("Maxi", 1, 9, -9)]
	[InlineData ("Mini", 1, 9, 9)]
	[InlineData ("ImparPar", 1, 9, -9)]
	[InlineData ("ImparPar", 2, 2, -2)]
	[InlineData ("Mini", 1, 0, 0)]
	public void BatidaMudaOsPontosPelaRegra (string regra, int pedido, int tipo, int pontos) {
		Carrega ("SalaTeste", regra);
		ControleNave.NumeroPedido = pedido;
		Inimigo (tipo, 0, -5);
		Roteiro (Quadro);
		Assert.Equal (pontos, ControleNave.Pontos);
	}

	[Theory]
	[InlineData ("ImparPar", 1, "ÍMPARES")]
	[InlineData ("ImparPar", 2, "PARES")]
	[InlineData ("Maxi", 1, "")]
	public void PedidorSoApareceNoImparPar (string regra, int pedido, string pedida) {
		Carrega ("SalaTeste", regra);
		ControleNave.NumeroPedido = pedido;
		Roteiro (Quadro);
		Assert.Equal (regra == "ImparPar", Acha ("Pedidor").active);
		Assert.Equal (regra == "ImparPar" ? "PROCURE:" : "", Texto ("PrecisaTexto"));
		Assert.Equal (pedida, Texto ("ParImparTexto"));
	}

	[Fact]
	public void PedidoMudaACada20SegundosEOPedidorBalanca () {
		Carrega ("SalaTeste", "ImparPar");
		// 0 is neither request, so a later 1 or 2 can only come from the scene itself.
		ControleNave.NumeroPedido = 0;
		float altura = Acha ("Pedidor").transform.position.y;
		Roteiro ("espera 0.3");
		Assert.True (Acha ("Pedidor").transform.position.y > altura);
		// After 0.3 + 19.6 = 19.9 s the request has not changed; 0.2 s more passes the 20 s mark.
		Roteiro ("espera 19.6");
		Assert.Equal (0, ControleNave.NumeroPedido);
		Roteiro ("espera 0.2");
		Assert.InRange (ControleNave.NumeroPedido, 1, 2);
	}

	[Fact]
	public void CapsulaDaOEscudoEOProximoTiroEhPoder () {
		Carrega ("SalaTeste", "Maxi");
		ControleNave nave = Nave ();
		// Made on the ship itself, so the boxes overlap in the first of the three frames that 0.05
		// s gives.
		GameObject capsula = Object.Instantiate (Acha ("CriaCapsula").GetComponent<CriaCapsula> ().Capsula, nave.transform.position, nave.transform.rotation);
		Roteiro ("espera 0.05");
		Assert.DoesNotContain (capsula, Engine.Objects);
		Assert.True (nave.Apoderado && Acha ("Escudo").active);
		GameObject alvo = Inimigo (9, 0, -3);
		Roteiro ("aperta Space", "espera 0.1");
		Assert.False (nave.Apoderado || Acha ("Escudo").active);
		Assert.DoesNotContain (alvo, Engine.Objects);
		Assert.Contains (Engine.Objects, o => o.name == "Poder(Clone)");
		Assert.DoesNotContain (Engine.Objects, o => o.name == "Tiro(Clone)");
		Assert.Equal (9, ControleNave.Pontos);
	}

	[Fact]
	public void CriadoresSoltamInimigosQueSeguemSeuTipo () {
		Carrega ("SalaTeste", "Maxi");
		// Prefabs are not in Engine.Objects, so these four are copies the spawners made during
		// loading.
		List<GameObject> inimigos = Engine.Objects.Where (o => o.layer == Cenas.Inimigo).ToList ();
		Assert.Equal (4, inimigos.Count);
		Vector3[] antes = inimigos.Select (o => o.transform.position).ToArray ();
		Roteiro ("espera 2.9");
		for (int i = 0; i < inimigos.Count; i++) {
			int tipo = inimigos[i].GetComponent<InimigoComportamento> ().Tipo;
			// Types 0 and 9, where tipo % 9 is 0, hold still for 2.9 s while the rest move; 0.2 s
			// later the held one has dropped more than a unit.
			Assert.Equal (tipo % 9 == 0, antes[i].x == inimigos[i].transform.position.x && antes[i].y == inimigos[i].transform.position.y);
		}
		GameObject parado = inimigos.First (o => o.GetComponent<InimigoComportamento> ().Tipo % 9 == 0);
		Roteiro ("espera 0.2");
		Assert.True (parado.transform.position.y < antes[inimigos.IndexOf (parado)].y - 1);
	}

	[Fact]
	public void InimigoExplodeNaBordaEAExplosaoSome () {
		Carrega ("SalaTeste", "Maxi");
		// The 1x1 enemy at y = -8.5 overlaps the bottom edge box at -9: the gap of 0.5 is less
		// than the half heights 0.5 + 0.5.
		GameObject alvo = Inimigo (9, 0, -8.5f);
		Roteiro ("espera 0.05");
		Assert.DoesNotContain (alvo, Engine.Objects);
		GameObject explosao = Acha ("Explosao(Clone)");
		Assert.Equal ("AnimaçãoExplosão", explosao.GetComponent<Animator> ().state);
		Assert.True (explosao.GetComponent<AudioSource> ().isPlaying);
		Roteiro ("espera 0.6");
		Assert.DoesNotContain (explosao, Engine.Objects);
	}

	[Fact]
	public void BordasApagamCapsulasDecoracoesETiros () {
		Carrega ("SalaTeste", "Maxi");
		// The capsule and decoration at y = -8.6 overlap the bottom edge; the shot at 8.6 overlaps
		// ApagaTiro at 9, because the gap of 0.4 is less than 0.3 + 0.5.
		GameObject[] objetos = {
			Object.Instantiate (Acha ("CriaCapsula").GetComponent<CriaCapsula> ().Capsula, new Vector3 (5, -8.6f, 0), new Quaternion ()),
			Object.Instantiate (Acha ("CriaDecoracoes2").GetComponent<CriaDecoracoes2> ().alvo, new Vector3 (6, -8.6f, 0), new Quaternion ()),
			Object.Instantiate (Nave ().Tiro, new Vector3 (0, 8.6f, 0), new Quaternion ())
		};
		Roteiro ("espera 0.1");
		Assert.Empty (objetos.Intersect (Engine.Objects));
	}

	[Fact]
	public void DecoracoesDerivamEOFundoVoltaNoResetaFundo () {
		Carrega ("SalaTeste", "Maxi");
		List<GameObject> decoracoes = Engine.Objects.Where (o => o.GetComponent<ComportamentoDecoracao> () != null).ToList ();
		Assert.Equal (3, decoracoes.Count);
		Vector3[] antes = decoracoes.Select (o => o.transform.position).ToArray ();
		Roteiro ("espera 0.17");
		// Expected drift over 0.17 s, which is ten frames, indexed by decoration type, which runs
		// from 1 to 3.
		Vector2[] deriva = { new Vector2 (0, 0), new Vector2 (-0.9f, 0.9f), new Vector2 (0, -0.2f), new Vector2 (-0.4f, -0.1f) };
		for (int i = 0; i < decoracoes.Count; i++) {
			Vector2 esperada = deriva[decoracoes[i].GetComponent<ComportamentoDecoracao> ().Tipo];
			Assert.Equal (esperada.x, decoracoes[i].transform.position.x - antes[i].x, 3);
			Assert.Equal (esperada.y, decoracoes[i].transform.position.y - antes[i].y, 3);
		}
		Roteiro ("espera 6.8");
		// The 1x1 background meets ResetaFundo's box once it is below y = -9.
		Assert.True (Acha ("FundoRepetitivo").transform.position.y < -8);
		Roteiro ("espera 0.7");
		Assert.True (Acha ("FundoRepetitivo").transform.position.y > -1);
	}

	// No enemy: the time runs out; one or two at once on the last life.
	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	public void FimDeJogoPorTempoOuVidasLevaAoPlacar (int inimigos) {
		Carrega ("SalaTeste", "Maxi");
		ControleNave nave = Nave ();
		// A time of 0.01 s is less than one frame; otherwise one life is left and the enemies land
		// on the ship, with two of them crashing in the same frame.
		if (inimigos == 0) {
			nave.Tempo = 0.01f;
		} else {
			nave.Vidas = 1;
		}
		for (int i = 0; i < inimigos; i++) {
			Inimigo (9, 0, -5);
		}
		Roteiro ("espera 0.05");
		Assert.Equal ("FIM DE JOGO", Texto ("GameOverTexto"));
		Assert.False (Acha ("MusicaFase").GetComponent<AudioSource> ().isPlaying);
		GameObject explosao = Object.Instantiate (nave.Explosao, new Vector3 (), new Quaternion ());
		Roteiro (Quadro, Quadro);
		Assert.False (explosao.GetComponent<AudioSource> ().isPlaying);
		Roteiro ("espera 1");
		Assert.False (nave.gameObject.active);
		// The game ended within the first three frames, so Placar follows between about 5.8 and
		// 6.1 s after the end.
		Roteiro ("espera 4.8");
		Assert.Equal ("SalaTeste", Engine.Scene);
		Roteiro ("espera 0.2");
		Assert.Equal ("Placar", Engine.Scene);
	}

	[Fact]
	public void NomeDigitadoMostraOPlacar () {
		// Pontos is static, so it survives the load into Placar.
		ControleNave.Pontos = 5;
		Carrega ("Placar", "Maxi");
		Roteiro ("digita Ana");
		Assert.False (Acha ("MaioresHeroisTexto").active);
		Roteiro ("aperta Space");
		Assert.Equal ("Ana", DigitarNomePlacar.NomeJogadorAtual);
		Assert.False (Acha ("DigitarNomePlacar").active);
		Assert.Equal ("", Texto ("DigiteNomeTexto"));
		Assert.All (new[] { "MaioresHeroisTexto", "DoModoTexto", "NomeJogadorTexto", "PontosJogadorTexto", "DesafioTexto" }, nome => Assert.True (Acha (nome).active));
	}

	/// <summary>
	/// Each pair sets one point past the starting record against one equal to it: only the first
	/// takes the record from Recordista, and in Mini -2 beats -1, so lower wins.
	/// </summary>
	[Theory]
	[InlineData ("Maxi", 245, "Ana", "245", "Maximalista")]
	[InlineData ("Maxi", 244, "Recordista", "244", "Maximalista")]
	[InlineData ("Mini", -2, "Ana", "-2", "Minimalista")]
	[InlineData ("Mini", -1, "Recordista", "-1", "Minimalista")]
	[InlineData ("ImparPar", 112, "Ana", "112", "Busca")]
	[InlineData ("ImparPar", 111, "Recordista", "111", "Busca")]
	public void RecordeSoMudaQuandoEhBatido (string regra, int pontos, string nome, string recorde, string modo) {
		ControleNave.Pontos = pontos;
		Carrega ("Placar", regra);
		// The extra frame lets VerificarPlacar, on a text that Space has just shown, run its first
		// Start.
		Roteiro ("digita Ana", "aperta Space", Quadro);
		Assert.Equal ("do Modo " + modo, Texto ("DoModoTexto"));
		Assert.Equal (nome, Texto ("NomeJogadorTexto"));
		Assert.Equal (recorde, Texto ("PontosJogadorTexto"));
		Roteiro ("aperta Space");
		Assert.Equal ("Titulo", Engine.Scene);
	}
}
