/*
 * Orbits a camera by mouse drag and damps the motion each frame. Update ignores input while the
 * pointer is over any GUITexture under guiObject. Otherwise, with either button held, it adds
 * horizontal drag (raised to the power 1.5, sign kept) and scaled vertical drag to
 * rotationVelocity. It then puts the camera 2 units behind target along its own facing, shifts the
 * height, and spins around the world origin. Finally it clamps the height to 0..5 and looks at the
 * fixed point (0,2,0); target must be set.
 */
using UnityEngine;
using System;

[Serializable]
public class cameraViewObject : MonoBehaviour {
	public GameObject target;
	// A GameObject having GUITexture components below it
	public GameObject guiObject;
	Vector2 rotationVelocity;
	
	public void Main () {
		// Nothing
	}
	
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		// check if the mouse is hitting the gameObject
		bool guiControl = false;
		if (guiObject != null) {
			GUITexture[] textures = guiObject.GetComponentsInChildren<GUITexture> ();
			for (int i = 0; i < textures.Length; i++) {
				if (textures[i].HitTest (Input.mousePosition)) {
					guiControl = true;
				}
			}
		}
		
		// if not hitting the gameObject do the camera rotation
		if (!guiControl) {
			if (Input.GetMouseButton (0) || Input.GetMouseButton (1)) {
				rotationVelocity.x += Mathf.Pow (Mathf.Abs (Input.GetAxis ("Mouse X")), 1.5f) * Mathf.Sign (Input.GetAxis ("Mouse X"));
				rotationVelocity.y -= Input.GetAxis ("Mouse Y") * 0.04f;
			}
		}
		
		// Rotate camera around its target
		transform.position = (transform.rotation * new Vector3 (0, 0, -2)) + target.transform.position;
		var t0 = transform.position.y + rotationVelocity.y;
		var vp = transform.position;
		vp.y = t0;
		transform.position = vp;
		transform.RotateAround (Vector3.zero, Vector3.up, rotationVelocity.x);
		// At 60 fps the factor is about 0.17, so roughly 83% of the velocity survives each frame.
		rotationVelocity = Vector2.Lerp (rotationVelocity, Vector2.zero, Time.deltaTime * 10);

		// Keep the camera in the legal Height range
		var t1 = Mathf.Clamp (transform.position.y, 0, 5);
		var vLegal = transform.position;
		vLegal.y = t1;
		transform.position = vLegal;
		transform.LookAt (new Vector3 (0, 2, 0));
	}
}
