using UnityEngine;

/// <summary>
/// Panel is hidden here, so the next HomeClick press shows it again.
/// </summary>
public class Btn_fuweClick : MonoBehaviour {

	public GameObject panel;
	public GameObject cube;
	public GameObject tex;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		if(panel){
			NGUITools.SetActive (panel, false);
		}

		HomeClick.isShow = true;

		if (tex) {
			NGUITools.SetActive (tex, false);
		}


		if (cube) {
			cube.SendMessage ("fuwei", 1);
		}
	}


}
