// Plain stand-in for the Unity engine: the frame loop, routines, invokes, scenes and box overlaps.
// Engine is what the host (exemplo/) calls to play the engine's part; no drawing, sound or real physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		class Rotina {
			public MonoBehaviour dono;
			public IEnumerator passos;
			public double quando;
			public bool parada;
		}

		class Chamada {
			public MonoBehaviour dono;
			public string metodo;
			public double quando;
		}

		static readonly List<GameObject> objetos = new List<GameObject> ();
		static readonly List<Rotina> rotinas = new List<Rotina> ();
		static readonly List<Chamada> chamadas = new List<Chamada> ();
		static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(GameObject, GameObject)> tocando = new HashSet<(GameObject, GameObject)> ();
		static string proxima;
		static double agora;

		public static string Scene { get; private set; }

		// The scene's objects, in the order they were made, active or not.
		public static IEnumerable<GameObject> Objects { get { return objetos; } }

		public static void AddScene (string nome, Action constroi) {
			cenas[nome] = constroi;
		}

		public static void NameLayer (int camada, string nome) {
			LayerMask.nomes[camada] = nome;
		}

		// An object that takes no part in the scene, only its copies do.
		public static GameObject Prefab (string nome) {
			GameObject prefab = new GameObject (nome);
			objetos.Remove (prefab);
			return prefab;
		}

		internal static void Add (GameObject obj) {
			objetos.Add (obj);
		}

		public static void Frame () {
			agora += Time.deltaTime;
			List<GameObject> vivos = objetos.Where (o => o.activeInHierarchy && !o.destruido).ToList ();
			foreach (GameObject o in vivos) {
				foreach (MonoBehaviour b in o.Scripts ()) {
					if (!b.iniciado && b.enabled && o.activeInHierarchy) {
						b.iniciado = true;
						Chama (b, "Start");
					}
				}
			}
			Fisica (vivos);
			foreach (GameObject o in vivos) {
				foreach (MonoBehaviour b in o.Scripts ()) {
					if (b.iniciado && b.enabled && o.activeInHierarchy) {
						Chama (b, "Update");
					}
				}
			}
			foreach (Rotina r in rotinas.ToList ()) {
				if (!r.parada && agora >= r.quando - 1e-6) {
					Avanca (r);
				}
			}
			foreach (Chamada c in chamadas.ToList ()) {
				if (agora >= c.quando - 1e-6 && chamadas.Remove (c)) {
					Chama (c.dono, c.metodo);
				}
			}
			rotinas.RemoveAll (r => r.parada);
			foreach (GameObject o in objetos.Where (o => o.destruido).ToList ()) {
				objetos.Remove (o);
				Para (o);
				chamadas.RemoveAll (c => c.dono.gameObject == o);
			}
			Input.FimDoQuadro ();
			if (proxima != null) {
				Scene = proxima;
				proxima = null;
				objetos.Clear ();
				rotinas.Clear ();
				chamadas.Clear ();
				tocando.Clear ();
				cenas[Scene] ();
			}
		}

		// Velocity moves each body, then boxes that begin to overlap call OnCollisionEnter2D on both.
		static void Fisica (List<GameObject> vivos) {
			// There is no contact response: bodies pass through each other, unlike Unity, where
			// dynamic bodies are pushed apart.
			foreach (GameObject o in vivos) {
				Rigidbody2D rb = o.GetComponent<Rigidbody2D> ();
				if (rb != null && rb.constraints != RigidbodyConstraints2D.FreezeAll) {
					o.transform.position += rb.velocity * Time.deltaTime;
				}
			}
			HashSet<(GameObject, GameObject)> agoraTocando = new HashSet<(GameObject, GameObject)> ();
			// Only BoxCollider2D counts, so a PolygonCollider2D never collides, and neither object
			// needs a Rigidbody2D; Unity reports a collision only when at least one of the two has
			// one.
			List<GameObject> caixas = vivos.Where (o => o.GetComponent<BoxCollider2D> () != null).ToList ();
			for (int i = 0; i < caixas.Count; i++) {
				for (int j = i + 1; j < caixas.Count; j++) {
					GameObject a = caixas[i], b = caixas[j];
					if (!Sobrepoe (a, b)) {
						continue;
					}
					agoraTocando.Add ((a, b));
					if (!tocando.Contains ((a, b))) {
						Colide (a, b);
						Colide (b, a);
					}
				}
			}
			tocando = agoraTocando;
		}

		static bool Sobrepoe (GameObject a, GameObject b) {
			if (!a.activeInHierarchy || !b.activeInHierarchy || a.destruido || b.destruido) {
				return false;
			}
			BoxCollider2D ca = a.GetComponent<BoxCollider2D> (), cb = b.GetComponent<BoxCollider2D> ();
			if (!ca.enabled || !cb.enabled) {
				return false;
			}
			Vector3 pa = a.transform.position, pb = b.transform.position;
			// The box is centred on the position and ignores collider offset, rotation and scale,
			// which Unity applies.
			return Math.Abs (pa.x - pb.x) < (ca.size.x + cb.size.x) / 2 && Math.Abs (pa.y - pb.y) < (ca.size.y + cb.size.y) / 2;
		}

		static void Colide (GameObject quem, GameObject outro) {
			foreach (MonoBehaviour b in quem.Scripts ()) {
				Chama (b, "OnCollisionEnter2D", new Collision2D (outro));
			}
		}

		static void Chama (MonoBehaviour b, string nome, params object[] argumentos) {
			if (!metodos.TryGetValue ((b.GetType (), nome), out MethodInfo m)) {
				m = metodos[(b.GetType (), nome)] = b.GetType ().GetMethod (nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m != null) {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
			}
		}

		internal static void StartRoutine (MonoBehaviour dono, IEnumerator passos) {
			Rotina r = new Rotina { dono = dono, passos = passos };
			rotinas.Add (r);
			Avanca (r);
		}

		// Runs the routine up to its next yield; a wait resumes it in the first frame at least that late.
		static void Avanca (Rotina r) {
			if (!r.passos.MoveNext ()) {
				r.parada = true;
				return;
			}
			WaitForSeconds espera = r.passos.Current as WaitForSeconds;
			r.quando = agora + (espera != null ? espera.segundos : Time.deltaTime / 2);
		}

		internal static void Invoke (MonoBehaviour dono, string metodo, float segundos) {
			chamadas.Add (new Chamada { dono = dono, metodo = metodo, quando = agora + segundos });
		}

		internal static void Para (GameObject obj) {
			foreach (Rotina r in rotinas.Where (r => r.dono.gameObject == obj)) {
				r.parada = true;
			}
		}

		internal static GameObject Copy (GameObject original, Vector3 posicao, Quaternion rotacao) {
			// Only this object is copied, not its children, unlike Unity's Instantiate, which
			// copies the whole hierarchy.
			GameObject copia = new GameObject (original.name + "(Clone)") { layer = original.layer };
			copia.transform.position = posicao;
			copia.transform.rotation = rotacao;
			foreach (Component c in original.componentes.Where (c => !(c is Transform))) {
				copia.Adiciona (c.Copia ());
			}
			// References to the original's own object and components point at the copy's.
			foreach (Component c in copia.componentes) {
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object valor = f.GetValue (c);
						if (valor == original) {
							f.SetValue (c, copia);
						} else if (valor is Component outro && outro.gameObject == original) {
							f.SetValue (c, copia.componentes[original.componentes.IndexOf (outro)]);
						}
					}
				}
			}
			return copia;
		}

		internal static void Destroy (GameObject obj) {
			// Only this object is flagged and its children stay in the scene, unlike Unity, which
			// destroys them with it.
			obj.destruido = true;
		}

		internal static void Load (string nome) {
			proxima = nome;
		}
	}
}
