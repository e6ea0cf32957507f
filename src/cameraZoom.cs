/*
 * Once Score.gameOver is true, the orthographic size eases toward 16. Each frame it covers a
 * deltaTime*0.9 share of the remaining gap.
 */
using UnityEngine;

public class cameraZoom : MonoBehaviour {

public Camera cam;
float zoomSpeed = 0.9f;
float targetZoomSize = 16f;


void Start (){
	if(!cam)
		cam = gameObject.GetComponent<Camera>();
}

void Update () {

	if(!Score.gameOver)
		return;

	cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, targetZoomSize, Time.deltaTime*zoomSpeed);

}

}
