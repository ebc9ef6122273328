/*
 * Asks the current Android activity to run its intoRead method, then turns a URL passed to getUrl
 * into a download whose image becomes the plane's main texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cover : MonoBehaviour
{
    public GameObject plane;

    // Use this for initialization
    void Start()
    {
        // Gives the object a fixed name that Unity's native-to-managed messaging can address.
        name = "AndroidManager";

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("intoRead", 1);
                Debug.Log("intoRead---");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void getUrl(string url)
    {
        if (url != null)
        {
            // The download runs as a coroutine, so frames keep updating while it waits.
            StartCoroutine(AndroidCallBack(url));
        }
        else
        {
            Debug.Log("url is null");
        }
    }
    IEnumerator AndroidCallBack(string url)
    {
        Debug.Log("url---" + url);
        WWW jpg = new WWW(url);
        yield return jpg;
        // On error the plane's texture is left unchanged; only the error and progress are logged.
        if (jpg.error == null)
        {
            plane.renderer.material.mainTexture = jpg.texture;
        }
        else
        {
            Debug.Log("error---" + jpg.error + "progress" + jpg.progress);
        }

    }
}
