/*
 * Runs the camera's finished image through the serialized material before it is displayed.
 */
using UnityEngine;

public class CameraFilter: MonoBehaviour
{
	[SerializeField]
	private Material mat;

	private void OnRenderImage(RenderTexture src, RenderTexture dest){
		Graphics.Blit (src, dest, mat);
	}
}
