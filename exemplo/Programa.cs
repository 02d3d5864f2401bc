// The start: registers the three scenes, loads "Titulo" and runs the key script read from
// standard input, one command a line ('#' starts a comment), printing what the screen holds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Programa {

	static void Main () {
		// The invariant culture makes '0.5' parse as a half and makes numbers print with a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Inicia ();
		string linha;
		while ((linha = Console.ReadLine ()) != null) {
			Executa (linha);
		}
	}

	public static void Inicia () {
		Cenas.Registra ();
		SceneManager.LoadScene ("Titulo");
		// LoadScene only records the name; this frame runs an empty scene and builds Titulo at its
		// end.
		Quadros (1);
	}

	public static void Executa (string linha) {
		// Text after the first '#' is dropped, and the rest splits into at most two parts: 'segura
		// RightArrow 0.5 # x' gives 'segura' and 'RightArrow 0.5 ', which is trimmed below.
		string[] partes = linha.Split ('#')[0].Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) {
			return;
		}
		string resto = partes.Length > 1 ? partes[1].Trim () : "";
		switch (partes[0]) {
		case "espera":
			Espera (float.Parse (resto, CultureInfo.InvariantCulture));
			break;
		case "aperta":
			// One deltaTime is 1/60 s, so aperta holds the key for exactly one frame.
			Segura (resto, Time.deltaTime);
			break;
		case "segura":
			string[] teclaTempo = resto.Split (' ');
			Segura (teclaTempo[0], float.Parse (teclaTempo[1], CultureInfo.InvariantCulture));
			break;
		case "digita":
			// Appends to the InputField of the first active object that has one; if there is none,
			// First throws.
			Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<InputField> ()).First (c => c != null).text += resto;
			break;
		case "mostra":
			Mostra ();
			break;
		default:
			Console.Error.WriteLine ("comando desconhecido: " + linha);
			break;
		}
	}

	// The key goes down in the first frame and is held for the given seconds.
	static void Segura (string tecla, float segundos) {
		KeyCode codigo = Enum.Parse<KeyCode> (tecla);
		Input.Press (codigo);
		// There is always at least one frame: 0.5 s gives 30 frames and 0.001 s gives 1.
		Quadros ((int)Math.Max (1, Math.Round (segundos * 60)));
		Input.Release (codigo);
	}

	public static void Espera (float segundos) {
		// There is no minimum here: 0.02 s gives 1 frame, but anything up to 1/120 s rounds to
		// none.
		Quadros ((int)Math.Round (segundos * 60));
	}

	static void Quadros (int quantos) {
		for (int i = 0; i < quantos; i++) {
			string antes = Engine.Scene;
			Engine.Frame ();
			// The scene switches at the end of a frame, so comparing before and after each frame
			// catches every change.
			if (Engine.Scene != antes) {
				Console.WriteLine ("cena: " + Engine.Scene);
			}
		}
	}

	static void Mostra () {
		Console.WriteLine ("[" + Engine.Scene + "]");
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			Vector3 p = o.transform.position;
			string linha = string.Format (CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00})", o.name, p.x, p.y);
			Text texto = o.GetComponent<Text> ();
			if (texto != null && texto.text != null) {
				linha += " texto \"" + texto.text + "\"";
			}
			InputField campo = o.GetComponent<InputField> ();
			if (campo != null) {
				linha += " campo \"" + campo.text + "\"";
			}
			Graphic grafico = o.GetComponent<Graphic> ();
			// The colour's alpha is multiplied by the faded alpha, each clamped to 0..1; an object
			// with no Graphic counts as 1 and prints no alfa.
			float alfa = grafico == null ? 1 : Math.Clamp (grafico.color.a, 0, 1) * Math.Clamp (grafico.crossFadeAlpha, 0, 1);
			if (alfa < 1) {
				linha += " alfa " + alfa.ToString (CultureInfo.InvariantCulture);
			}
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
			if (sprite != null && !sprite.enabled) {
				linha += " oculto";
			}
			Animator animador = o.GetComponent<Animator> ();
			if (animador != null && animador.state != null) {
				linha += " anima \"" + animador.state + "\"";
			}
			AudioSource som = o.GetComponent<AudioSource> ();
			if (som != null) {
				linha += som.isPlaying ? " som tocando" : " som parado";
			}
			Console.WriteLine (linha);
		}
	}
}
