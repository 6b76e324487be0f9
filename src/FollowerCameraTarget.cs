/*
 * Holds the back-reference that FollowerCamera.InitTarget writes; its Start and Update methods are
 * empty.
 */
using UnityEngine;

public class FollowerCameraTarget : MonoBehaviour {
	public FollowerCamera followerCamera;
	
	void Start () {
	}
	
	void Update () {
	
	}
}
