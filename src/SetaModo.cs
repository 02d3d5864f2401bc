/*
 * Moves a cursor among three marker positions with the arrow keys. On Space it stores the chosen
 * rule in the static ControleNave.Regra and loads "SalaTeste".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetaModo : MonoBehaviour {
	public GameObject LocalS1, LocalS2, LocalS3;
	public int OpcaoModo;
	// Use this for initialization
	void Start () {
		OpcaoModo = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// The position is set before the keys are read, so a move appears on the next frame. Right
		// goes 1, 2, 3 and back to 1; Left goes the other way.
		switch(OpcaoModo){
			case 1:
				transform.position = LocalS1.transform.position;
				if(Input.GetKeyDown(KeyCode.RightArrow)){OpcaoModo = 2;}
				if(Input.GetKeyDown(KeyCode.LeftArrow)){OpcaoModo = 3;}
				break;
			case 2:
				transform.position = LocalS2.transform.position;
				if(Input.GetKeyDown(KeyCode.RightArrow)){OpcaoModo = 3;}
				if(Input.GetKeyDown(KeyCode.LeftArrow)){OpcaoModo = 1;}
				break;
			case 3:
				transform.position = LocalS3.transform.position;
				if(Input.GetKeyDown(KeyCode.RightArrow)){OpcaoModo = 1;}
				if(Input.GetKeyDown(KeyCode.LeftArrow)){OpcaoModo = 2;}
				break;
		}
		// Checked after the arrows, so Space pressed in the same frame as an arrow picks the new
		// option.
		if(Input.GetKeyDown(KeyCode.Space)){
			switch(OpcaoModo){
				case 1:
					ControleNave.Regra = "Maxi";
					SceneManager.LoadScene("SalaTeste");
					break;
				case 2:
					ControleNave.Regra = "Mini";
					SceneManager.LoadScene("SalaTeste");
					break;
				case 3:
					ControleNave.Regra = "ImparPar";
					SceneManager.LoadScene("SalaTeste");
					break;		
			}
		}
	}
}
