using UnityEngine;

public class LinkOpener : MonoBehaviour {

	// Use this for initialization
	#if !UNITY_WEBGL
	void Start()
	{
		Debug.LogError("Warning: This script only provides functionality in WebGL");
	}
	#endif
	public void openLink (string path) {
		Application.ExternalCall ("window.open", path);
	}
}
