/*
 * Loads the scene named by Stats.LevelAsset from an asset bundle, either from streaming assets or
 * from the server through Unity's bundle cache. Start checks the version fields, InitVersion picks
 * the platform, the stored version and the URLs, and then a server version check or a direct
 * cached download runs. When BundleContainer.Instance exists, the bundle is stored there before
 * the scene loads. Progress and errors go out through the static events, and errorsFound latches
 * the first error.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class LoaderBundle : MonoBehaviour
{
	public static event Action<float> DownloadProgress = delegate { };
	public static event Action<string> ShowError = delegate { };
	public static event Action CheckConnection = delegate { };

    public static string currentPlatformBundle;
	/// <summary>
	/// Used as the cache version in GetAssetBundle, so the same number gets the cached copy and a
	/// new number downloads again.
	/// </summary>
	int versionFromServer = 1;
	[Header("Версия бандла - Android:")]
	[SerializeField]
	string AndroidVersionBundle;

	[Header("Версия бандла - iOS:")]
	[SerializeField]
	string iOSVersionBundle;

	string nameBundle;
	AssetBundleCreateRequest bundleRequest;
	UnityWebRequest request;

    [Header("Переменная для случая когда игрок качает обновление или в первый раз ставит игру:")]
	[SerializeField]
	bool needForceDownload = false;
	bool errorsFound = false;
	string urlGetVersion;
	string platformUrl;
	// Адрес сервера карт: старт или тест ставит адрес своего сервера (stubs/MapServer)
	public static string ServerAddress = "http://127.0.0.1/";

	void Start ()
	{
		nameBundle = Stats.LevelAsset;
		// Both fields must be filled even though each platform uses only one; otherwise ShowError
		// reports a build error and nothing loads.
		if (string . IsNullOrEmpty (AndroidVersionBundle) || string . IsNullOrEmpty (iOSVersionBundle))
		{
			BuildAppError ();
			return;
		}

		InitVersion ();

		// This bundle is read from streaming assets and skips the server entirely.
		if (nameBundle == "game0")
		{
			LoadOffline ();
			return;
		}

		if (needForceDownload)
		{
			StartCoroutine (GetVersionFromServer ());
			return;
		}
		if (GarraRo . AMNetwork . IsConnected () == true)
		{
			StartCoroutine (GetVersionFromServer ());
			return;
		}
		
		// Offline path: the stored version is requested, which Unity's cache can serve without a
		// network.
		DownloadOrCache ();
	}

	void InitVersion ()
	{
		// The editor counts as Android, so editor runs fetch the Android bundle.
		if (Application . platform == RuntimePlatform . Android || Application . isEditor)
		{
			currentPlatformBundle = AndroidVersionBundle;
			platformUrl = "Android";
		}
		else
		{
			currentPlatformBundle = iOSVersionBundle;
			platformUrl = "iOS";
		}
		// No stored version for this bundle name clears every cached bundle before continuing.
		if (!PlayerPrefsHelper . HasKey ("LastVersion_" + currentPlatformBundle))
		{
			Caching . ClearCache ();
		}
		versionFromServer = PlayerPrefsHelper . GetInt ("LastVersion_" + currentPlatformBundle, 1);
		// With platformUrl "Android" and bundle "v2", this gives ServerAddress followed by
		// "Android/v2/Version/CurrentVersion.txt".
		urlGetVersion = ServerAddress + platformUrl + "/" + currentPlatformBundle + "/Version/CurrentVersion.txt";
	}

	void LoadOffline ()
	{
		bundleRequest = AssetBundle . LoadFromFileAsync (Path . Combine (Application . streamingAssetsPath, nameBundle));
		if (bundleRequest == null) {
			Debug.Log ("Failed to load AssetBundle!");
			return;
		}
		StartCoroutine (LoadProccess ());

		if (BundleContainer . Instance) {
			BundleContainer . Instance . AssetScene = bundleRequest . assetBundle;
		} else {
			Debug . LogError ("Потеряно хранилище для бандла.");
		}
	}

	/// <summary>
	/// Polls once per frame and loads the scene that has the bundle's name once the file load
	/// finishes.
	/// </summary>
	IEnumerator LoadProccess ()
	{
		while (! bundleRequest . isDone)
		{
			CDebug . Log ("Loading... " + bundleRequest .progress, null);
			yield return null;
		}
		SceneManager . LoadScene (nameBundle);
	}

	void DownloadOrCache ()
	{
		// A crc of 0 skips the CRC check; the version must fit a uint.
		request = UnityWebRequest . GetAssetBundle (ServerAddress + platformUrl + "/" + currentPlatformBundle + "/" + nameBundle, (uint)versionFromServer, 0);
		request . Send ();
		Debug . Log ("Запрос создан и отправлен.");
		StartCoroutine (DownloadBundle ());
	}

	IEnumerator DownloadBundle ()
	{
		// Listeners are notified before waiting, and errors are checked both before and after the
		// request completes.
		CheckConnection ();
		CheckErrorRequest ();
		while (! request . isDone)
		{
			DownloadProgress (request .downloadProgress);
			yield return null;
		}
		CheckErrorRequest ();

		// Even without a container, the bundle is loaded so that its scene can be opened, and the
		// result is just not kept.
		if (BundleContainer . Instance != null && !errorsFound) {
			BundleContainer . Instance . AssetScene = DownloadHandlerAssetBundle . GetContent (request);
			SceneManager . LoadScene (nameBundle);
		} else if (!errorsFound) {
			AssetBundle loadFromWeb = DownloadHandlerAssetBundle . GetContent (request);
			SceneManager . LoadScene (nameBundle);
		}
		request . Dispose ();
	}
	/// <summary>
	/// Example: stored 3 and server text "4" make 4 the cache version, so the old cached entry no
	/// longer matches and the bundle downloads again.
	/// </summary>
	IEnumerator GetVersionFromServer ()
	{
		WWW www = new WWW (urlGetVersion);
		try
		{
			while (!www.isDone)
			{
				Debug . Log ("Проверяем версию аддлессебл");
				yield return null;
			}
			int responseAsInt = www . text . StrToInt ();
			if (responseAsInt > versionFromServer || needForceDownload)
			{
				versionFromServer = responseAsInt;
				www . Dispose ();
				DownloadOrCache ();
				TcpClientEvent . Instance . ShowUpdatingPopup.Invoke(5);
				yield break;
			}
		}
		finally {
			// Releases the WWW also when the coroutine is stopped before it finishes.
			www . Dispose ();
		}
		// The version is not newer: the stored version is fetched, or the Menu scene opens when no
		// container exists.
		if (BundleContainer.Instance)
		{
			DownloadOrCache();
		}
		else SceneManager.LoadScene("Menu");
		TcpClientEvent . Instance . ShowUpdatingPopup.Invoke(0);
	}

	
	/// <summary>
	/// Only the first HTTP or network error is reported; the request is then aborted and disposed.
	/// </summary>
	void CheckErrorRequest ()
	{
		if (!errorsFound && (request . isHttpError || request . isNetworkError))
		{
			ShowError (request.error.ToString());
			errorsFound = true;
			request . Abort ();
			request . Dispose ();
		}
	}
	void BuildAppError() {
	
		ShowError ("App Build Error");
	}
}
