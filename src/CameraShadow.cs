/*
 * Renders one target's layer into a render texture, feeds that texture to a projector as a shadow,
 * and keeps the camera posed relative to the target each frame.
 */
using UnityEngine;

public class CameraShadow : MonoBehaviour
{
	public Camera shadowCamera;

	public RenderTexture shadowTexture;

	private RenderTexture ownedTexture;

	public Projector projector;

	public Transform targetTransform;

	public Transform selfTransform;

	public Vector3 positionOffset;

	public Vector3 rotationOffset;

	private void Awake()
	{
		// Without a target nothing is set up here, and LateUpdate does nothing.
		if (!(targetTransform != null))
		{
			return;
		}
		if (shadowCamera == null)
		{
			shadowCamera = GetComponent<Camera>();
		}
		if (projector == null)
		{
			projector = GetComponent<Projector>();
		}
		shadowTexture = new RenderTexture(512, 512, 16);
		ownedTexture = shadowTexture;
		shadowTexture.Create();
		shadowTexture.filterMode = FilterMode.Bilinear;
		shadowTexture.wrapMode = TextureWrapMode.Clamp;
		// Culling to the target's layer alone keeps other objects out of the shadow texture.
		int[] layers = new int[1] { targetTransform.gameObject.layer };
		shadowCamera.cullingMask = LayerHelper.Layer(layers);
		shadowCamera.targetTexture = shadowTexture;
		projector.material.SetTexture("_ShadowTex", shadowTexture);
		projector.material.color = Color.red;
		selfTransform = base.transform;
	}

	private void OnDestroy()
	{
		if (ownedTexture != null)
		{
			ownedTexture.Release();
			Destroy(ownedTexture);
		}
	}

	private void LateUpdate()
	{
		if (targetTransform != null)
		{
			selfTransform.rotation = targetTransform.rotation * Quaternion.Euler(rotationOffset);
			// The position offset is applied in the rotated frame, so the camera keeps its place
			// relative to the target as the target turns.
			selfTransform.position = selfTransform.rotation * positionOffset + targetTransform.position;
		}
	}
}
