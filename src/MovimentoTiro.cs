/*
 * Moves a projectile along its own up axis every frame. When it hits an object on the "Inimigo"
 * layer, it changes the shared score ControleNave.Pontos by that enemy's Tipo, following the rule
 * in ControleNave.Regra. The projectile's own Tipo then decides whether the enemy is marked dead
 * and whether the projectile goes too. Removal is never immediate: the collision handler only sets
 * Sumiu, and the next Update destroys the object.
 */
using UnityEngine;

public class MovimentoTiro : MonoBehaviour {
	/// <summary>
	/// Set by a hit on "ApagaTiro" or by a Tipo 1 hit, and read in Update, so the object survives
	/// until the following frame.
	/// </summary>
	public bool Sumiu;
	private Rigidbody2D RB2d;
	public GameObject Inimigo;
	public int Tipo;
	/// <summary>
	/// Measured in units per frame, not per second, so the speed on screen depends on the frame
	/// rate.
	/// </summary>
	float velocidade = 0.45f;
	// Use this for initialization
	void Start () {
		Sumiu = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 0.45 units along the local y axis, so a rotated projectile travels in the
		// direction it faces.
		transform.Translate(0,velocidade, 0);
		if(Sumiu){
			Destroy (gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		// Matched by exact object name, so an object renamed to "ApagaTiro(Clone)" by Instantiate
		// no longer removes the projectile.
		if(col.gameObject.name == "ApagaTiro"){Sumiu = true;}
		if(col.gameObject.layer == LayerMask.NameToLayer("Inimigo")){
			// The enemy must carry an InimigoComportamento component. This reference is used only
			// by the kill step at the end; the scoring branches fetch the component again.
			InimigoComportamento alvo = col.gameObject.GetComponent<InimigoComportamento>();
			// A Regra other than the three listed leaves Pontos unchanged, but the Tipo switch
			// below can still kill the enemy.
			switch (ControleNave.Regra){
				// In Maxi the score rises by the enemy's Tipo and in Mini it falls, since Mini keeps the
				// lowest score. Tipo 0 leaves it unchanged, and any value outside 0 to 9 changes nothing.
				case "Maxi":
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0){ControleNave.Pontos = ControleNave.Pontos;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1){ControleNave.Pontos = ControleNave.Pontos+1;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2){ControleNave.Pontos = ControleNave.Pontos+2;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3){ControleNave.Pontos = ControleNave.Pontos+3;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4){ControleNave.Pontos = ControleNave.Pontos+4;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5){ControleNave.Pontos = ControleNave.Pontos+5;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6){ControleNave.Pontos = ControleNave.Pontos+6;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7){ControleNave.Pontos = ControleNave.Pontos+7;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8){ControleNave.Pontos = ControleNave.Pontos+8;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9){ControleNave.Pontos = ControleNave.Pontos+9;}
					break;
				case "Mini":
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0){ControleNave.Pontos = ControleNave.Pontos;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1){ControleNave.Pontos = ControleNave.Pontos-1;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2){ControleNave.Pontos = ControleNave.Pontos-2;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3){ControleNave.Pontos = ControleNave.Pontos-3;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4){ControleNave.Pontos = ControleNave.Pontos-4;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5){ControleNave.Pontos = ControleNave.Pontos-5;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6){ControleNave.Pontos = ControleNave.Pontos-6;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7){ControleNave.Pontos = ControleNave.Pontos-7;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8){ControleNave.Pontos = ControleNave.Pontos-8;}
					if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9){ControleNave.Pontos = ControleNave.Pontos-9;}
					break;
				// The sign depends on whether the enemy's Tipo is odd or even and on
				// ControleNave.NumeroPedido. With NumeroPedido 1, an odd Tipo adds and an even
				// Tipo subtracts: Tipo 7 gives +7 and Tipo 4 gives -4.
				case "ImparPar":
					if(ControleNave.NumeroPedido == 1){
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0){ControleNave.Pontos = ControleNave.Pontos;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1){ControleNave.Pontos = ControleNave.Pontos+1;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2){ControleNave.Pontos = ControleNave.Pontos-2;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3){ControleNave.Pontos = ControleNave.Pontos+3;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4){ControleNave.Pontos = ControleNave.Pontos-4;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5){ControleNave.Pontos = ControleNave.Pontos+5;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6){ControleNave.Pontos = ControleNave.Pontos-6;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7){ControleNave.Pontos = ControleNave.Pontos+7;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8){ControleNave.Pontos = ControleNave.Pontos-8;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9){ControleNave.Pontos = ControleNave.Pontos+9;}
					}
					else{
						// Any NumeroPedido other than 1 flips the signs, so Tipo 7 gives -7 and
						// Tipo 4 gives +4. Tipo 0 changes nothing in either branch.
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 0){ControleNave.Pontos = ControleNave.Pontos;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 1){ControleNave.Pontos = ControleNave.Pontos-1;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 2){ControleNave.Pontos = ControleNave.Pontos+2;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 3){ControleNave.Pontos = ControleNave.Pontos-3;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 4){ControleNave.Pontos = ControleNave.Pontos+4;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 5){ControleNave.Pontos = ControleNave.Pontos-5;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 6){ControleNave.Pontos = ControleNave.Pontos+6;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 7){ControleNave.Pontos = ControleNave.Pontos-7;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 8){ControleNave.Pontos = ControleNave.Pontos+8;}
						if(col.gameObject.GetComponent<InimigoComportamento>().Tipo == 9){ControleNave.Pontos = ControleNave.Pontos-9;}
					}
					break;
			}
			// Scoring has already run, so a projectile whose Tipo is neither 1 nor 2 still changes
			// Pontos on each enemy it touches but kills none.
			switch(Tipo){
				case 1:
					// Tipo 1 is used up on its first hit: both the projectile and the enemy are
					// flagged.
					Sumiu = true;
					alvo.Morreu = true;
					break;
				case 2:
					// Tipo 2 leaves Sumiu untouched, so the projectile survives the kill and can
					// score on further enemies.
					alvo.Morreu = true;
					break;
			}
		}
	}
}
