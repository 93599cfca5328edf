using UnityEngine;

// Хранилище бандла карты: переживает загрузку сцены линии (LoaderBundle кладёт бандл,
// UnloadAsset выгружает его при уходе со сцены линии).
public class BundleContainer : MonoBehaviour
{
	public static BundleContainer Instance;

	public AssetBundle AssetScene { get; set; }

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
