/*
 * A button that toggles a panel and a texture on and off. In read mode, a click instead calls the
 * Android activity's "exitRead" method and clears Drag.READMODE. Both objects start hidden, and
 * the static isShow tracks which state comes next.
 */
using UnityEngine;

public class HomeClick : MonoBehaviour {

	public GameObject panel;
	public static bool isShow = true;
	public GameObject tex;
	
	void Start(){
		if(panel){
			NGUITools.SetActive (panel, false);
		}

		if (tex) {
			NGUITools.SetActive (tex, false);
		}

	}

	// Update is called once per frame
	void Update () {

	}

	void OnClick(){
		if(panel){
			// Leaving read mode does not change the panel.
			if(Drag.READMODE){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
					using(AndroidJavaObject jo =  jc.GetStatic<AndroidJavaObject>("currentActivity")){
						jo.Call("exitRead",string.Empty); 
						Drag.READMODE = false;
					}
				}
			}else{
				if(isShow){
					NGUITools.SetActive (panel, true);
					NGUITools.SetActive (tex, true);
					isShow = false;
				}else{
					NGUITools.SetActive (panel, false);
					NGUITools.SetActive (tex, false);
					isShow = true;
				}
			}
		}
	}
}
