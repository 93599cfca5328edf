/*
 * Configures the attached camera from GameController's skybox and occlusion flags each time it is
 * enabled, then follows later skybox messages. It also announces whether it is an inside or
 * outside camera through the CamInside message. Turning the skybox off clears to a solid colour,
 * cuts the far plane from 800 to 200 and fades fog in for tunnels.
 */
using UnityEngine;
using System.Collections;

public class ItemCam : MonoBehaviour {
	public enum TypeCam{Inside,Outside}
	private Camera cam;
	public TypeCam StateCam;

	void OnEnable()
	{
		cam = GetComponent<Camera>();
		ChangeEffect(GameController.Instance.SkyboxCamera);

		ChangeOcclusion(GameController.Instance.OcclusionCamera);
		EventAgregator.AddListener("CameraSetSkybox",ChangeEffect);

		if(StateCam==TypeCam.Inside){
			EventAgregator.Invoke("CamInside",true);
		}
		else
		{
			EventAgregator.Invoke("CamInside",false);
		}
	}

	void OnDisable()
	{
		EventAgregator.RemoveListener("CameraSetSkybox",ChangeEffect);
	}

	void ChangeEffect(object Skybox)
	{
		if ((bool)Skybox) {
			cam.clearFlags = CameraClearFlags.Skybox;
			cam.farClipPlane =800;
            // Stopping by name first keeps only one fade running. The string form of
            // StartCoroutine is what lets StopCoroutine find it by name.
            StopCoroutine("LerpLights");
            StartCoroutine("LerpLights", false);
        }
        else {
            cam.clearFlags = CameraClearFlags.SolidColor;
            cam.farClipPlane = 200;
            StopCoroutine("LerpLights");
            StartCoroutine("LerpLights", true);

        }
	}

    /// <summary>
    /// Fades RenderSettings.fogDensity from its current value to 0.04 for tunnels, or to 0
    /// otherwise, over 0.15 s of scaled game time; halfway through, delta is 0.5. The final
    /// assignment lands exactly on the goal even though the loop stops before delta reaches 1.
    /// </summary>
    IEnumerator LerpLights(bool tunnel)
    {
        float timeToLerp = 0.15f;
        float initialDencity = RenderSettings.fogDensity;
        float goalDencity;

        if (tunnel)
            goalDencity = 0.04f;
        else
            goalDencity = 0f;

        float endLight = Time.time + timeToLerp;

        float delta;

        while (Time.time < endLight)
        {
            delta = (endLight - Time.time) / timeToLerp;
            delta = 1f - delta;

            RenderSettings.fogDensity = Mathf.Lerp(initialDencity, goalDencity, delta);
            yield return null;
        }
        RenderSettings.fogDensity = goalDencity;
        yield break;
    }

    void ChangeOcclusion(object param)
	{
		cam.useOcclusionCulling = (bool)param;
	}
}
