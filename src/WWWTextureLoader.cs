/*
 * Downloads an image from a URL with a WWW request inside a coroutine. It raises OnLoad with the
 * texture, or with null on error. Create makes a host GameObject for it, since a coroutine needs a
 * MonoBehaviour to run on.
 */
using UnityEngine;
using System;
using System.Collections;

public class WWWTextureLoader : MonoBehaviour {
	
	/// <summary>
	/// Starting with an empty delegate lets OnLoad be invoked without a null check.
	/// </summary>
	public event Action<Texture2D> OnLoad = delegate{};

	private string _url;


	public static WWWTextureLoader Create() {
		GameObject go =  new GameObject("WWWTextureLoader");
		return go.AddComponent<WWWTextureLoader>();
	}




	public void LoadTexture(string url) {
		this._url = url;
		StartCoroutine(LoadCoroutin());
	}

	IEnumerator LoadCoroutin() {

		WWW www = new WWW(_url);
		// Yielding on the WWW object suspends the coroutine until the download finishes or fails.
		yield return www;

		if(www.error == null) {
			OnLoad(www.texture) ;
		} else {
			OnLoad(null);
		}


	}




}
