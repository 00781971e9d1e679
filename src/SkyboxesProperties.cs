/*
 * Exposes the normal and survival skybox materials through the instance set in Awake.
 */
using UnityEngine;

public class SkyboxesProperties : MonoBehaviour {

	public static SkyboxesProperties Instance { get; private set; }
	public Material normalSkybox;
	public Material survivalSkybox;

	void Awake() {
		Instance = this;
	}
}
