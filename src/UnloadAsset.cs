/*
 * On destroy, unloads the stored scene bundle together with its loaded objects, then unused
 * assets; RestartAsset reloads "loadingAsset".
 */
using UnityEngine;

public class UnloadAsset : MonoBehaviour
{
    private void OnDestroy ()
    {
        if (BundleContainer.Instance != null && BundleContainer.Instance.AssetScene != null)
        {
            BundleContainer.Instance.AssetScene.Unload (true);
        }
        Resources.UnloadUnusedAssets ();
        Debug.Log ("Сносим ассет сцены");
    }

    public void RestartAsset ()
    {
        CustomLevelLoader.LoadLevel("loadingAsset");
    }
}
