using UnityEngine;

public class EstaticaPedidor : MonoBehaviour {



	public float VariacaoMovimento;
	public Rigidbody2D RB2d;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Gentle vertical bob of at most 0.8 units per second, about 70 frames per full cycle.
		RB2d.velocity = new Vector2 (0, 0.8f * Mathf.Sin (VariacaoMovimento * 3));
		VariacaoMovimento += 0.03f;
		
	}
}
