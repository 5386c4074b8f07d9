/*
 * Static coroutines that load resource tables and download asset bundles over WWW from URLs built
 * by XMLManager.GetUrl, passing results to callbacks. The holder loaders reset a progress counter
 * and record a total, so callers can compare audioNum to audioCount and atlasTextureNum to
 * atlasCount. The model and dependency downloads write raw bytes under persistentDataPath/Model
 * instead of loading them. DownModel loads a model bundle and caches it in GameManager.Model, and
 * most loaders unload each bundle with Unload(false), keeping the extracted assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadResourceFromWWW
{
	public static AtlasHolder atlasHolder = null;               //图集存储表
	public static int atlasCount;
	public static int atlasTextureNum;
	
	public static AudioHolder audioHolder = null;               //音乐效果存储表
	public static int audioCount;
	public static int audioNum;

	public static ModelHolder modelHolder = null;				//模型
	public static int modelCount;
	public static int modelNum;
	public static WWW www2;										//模型依赖
	public static bool WWW2isOpen = false;

	/// <summary>
	/// Map keys from dependency names to loaded bundles and to a done flag, so a dependency is
	/// fetched once.
	/// </summary>
	public static Dictionary<string, Dictionary<string, AssetBundle>> RelyonDic = new Dictionary<string, Dictionary<string, AssetBundle>>();  //为了减少下载次数
	public static Dictionary<string, bool> RelyonIsOk = new Dictionary<string, bool>();  //为了减少下载次数
	public static List<ModelHolder.ModelInfo> showModel = new List<ModelHolder.ModelInfo>();  //展示需要的模型列表	
	public static List<ModelHolder.ModelInfo> fightModel = new List<ModelHolder.ModelInfo>();  //战斗需要的模型列表

	/// <summary>
	/// Resets the progress counter, loads the atlas table synchronously from Resources, records its
	/// entry count, waits one frame and then calls back.
	/// </summary>
	public static IEnumerator LoadAtlasHolder(System.Action action)
	{
		atlasTextureNum = 0;
		atlasHolder = null;
		
		atlasHolder = (AtlasHolder)Resources.Load("AtlasScripTable");
		// Throws if the Resources asset is missing or is not an AtlasHolder, so the callback would
		// not run.
		atlasCount = atlasHolder.content.Count;
		yield return atlasHolder;

		action();
	}

	public static IEnumerator LoadAudioHolder(System.Action action)
	{
		audioNum = 0;
		audioHolder = null;

        audioHolder = (AudioHolder)Resources.Load("AudioScriptTable");
		audioCount = audioHolder.content.Count;

		yield return audioHolder;
		
		action();
	}

	// 加载音乐资源包
	public static IEnumerator DownLoadAudioAsset(string name, System.Action<AudioClip> action)
	{
		// On a download error it logs, counts the clip as done, hands null to the callback and
		// stops before reading assetBundle.
		using (WWW www = new WWW(XMLManager.GetUrl("Audio/" + name, 1)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
				// The failed clip still counts toward audioNum, so a progress check against
				// audioCount can complete despite errors.
				audioNum++;
				action(null);
				yield break;
			}
			AssetBundle bundle = www.assetBundle;
			AudioClip clip = bundle.mainAsset as AudioClip;

			audioNum++;

			bundle.Unload(false);

			action(clip);
		}
	}

	// 加载3D地图资源包
	public static IEnumerator DownLoad3DMapAsset(string name, System.Action<GameObject> action)
	{
		using (WWW www = new WWW(XMLManager.GetUrl("Map/" + name, 1)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
				action(null);
				yield break;
			}
			AssetBundle bundle = www.assetBundle;
			GameObject m_go = bundle.mainAsset as GameObject;

			bundle.Unload(false);

			action(m_go);
		}
	}

	// 加载3D Otc资源包
    public static IEnumerator DownLoadOtcAsset(string name, System.Action<GameObject> action)
    {

        using (WWW www = new WWW(XMLManager.GetUrl("OTC/" + name, 1)))
        {
            yield return www;
            if (www.error != null)
            {
                Debugger.LogError("加载资源异常信息：" + www.error);
                action(null);
                yield break;
            }
            AssetBundle bundle = www.assetBundle;
            GameObject m_go = bundle.mainAsset as GameObject;

            bundle.Unload(false);

            // The voice clip name drops the first four characters of the OTC name and appends
            // "_v", so "abcdhero1" becomes "hero1_v". The name must therefore be at least four
            // characters long.
            string audioName = name.Substring(4) + "_v";

            if (!GameManager.Audios.ContainsKey(audioName))
            {
                using (WWW www2 = new WWW(XMLManager.GetUrl("Audio/" + audioName, 1)))
                {
                    yield return www2;
                    if (www2.error != null)
                    {
                        Debugger.LogError("加载资源异常信息：" + www2.error);
                    }
                    AssetBundle bundle2 = www2.assetBundle;
                    AudioClip clip = bundle2.mainAsset as AudioClip;

                    // The cache is keyed by the loaded clip's own name, which is checked
                    // separately from audioName.
                    if (!GameManager.Audios.ContainsKey(clip.name))
                    {
                        GameManager.Audios.Add(clip.name, clip);
                    }
                    
                    bundle2.Unload(false);

                    action(m_go);
                }

            }
            else
            {
                action(m_go);
            }
            m_go = null;
        }
    }
	/// <summary>
	/// Leaves modelHolder null and only waits a frame before calling back. NeedLoadList needs
	/// modelHolder filled before it runs.
	/// </summary>
	public static IEnumerator DownLoadModelHolder(System.Action action)
	{
		modelNum = 0;
		modelHolder = null;
		
		yield return modelHolder;
		
		action();
	}

	public static List<ModelHolder.ModelInfo> NeedLoadList()
	{
		List<ModelHolder.ModelInfo> val = new List<ModelHolder.ModelInfo>();

		foreach (ModelHolder.ModelInfo model in modelHolder.content)
		{
			// A model is queued whenever the PlayerPrefs value stored under its name differs from
			// its ModifyTime. This method does not write PlayerPrefs, so the entries stay queued
			// until that value is stored.
			if(PlayerPrefs.GetString(model.Name) != model.ModifyTime)
			{
				val.Add(model);
				Debugger.Log(string.Format("{0}加入更新列表", model.Name), "#ff0000");
			}
		}
		return val;
	}

	// 加载模型依赖
	public static IEnumerator DownLoadRelyonAsset(string relyonName,int result, System.Action<string> action)
	{
        string path = "Model\\" + relyonName;
		// Assigns the shared static www2, and WWW2isOpen stays true until the finished request is
		// seen, so other code can tell a dependency download is in flight.
		using (www2 = new WWW(XMLManager.GetUrl(path, 1)))
		{
			WWW2isOpen = true;
			yield return www2;
			if (www2.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www2.error);
			}

			if (www2.isDone)
			{
				WWW2isOpen = false;

				// Bytes are saved to disk only when result is 1. The callback below runs with the
				// dependency name in every case, including after an error.
				if (result == 1)
				{
					byte[] relyon = www2.bytes;
					int length = relyon.Length;
					MyTool.CreateModelFile(Application.persistentDataPath + "/Model", relyonName, relyon, length);
				}
			}
		}

		action(relyonName);
	}

	// 加载模型
	public static IEnumerator DownLoadModelAsset(string modelnName, System.Action<string> action)
	{
        string path = "Model\\" + modelnName;
		using (WWW www = new WWW(XMLManager.GetUrl(path, 1)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
			}

			// The bytes are written only when the finished request reported no error.
			if (www.isDone && www.error == null)
			{
				byte[] model = www.bytes;
				int length = model.Length;
				MyTool.CreateModelFile(Application.persistentDataPath + "/Model", modelnName, model, length);
			}
		}
		// Called whether or not the file was written, so callers cannot learn success from the
		// callback alone.
		action(modelnName);
	}
	
	/// <summary>
	/// 加载模型
	/// </summary>
	public static IEnumerator DownModel(string modelName, System.Action<GameObject> action)
	{
		// Uses URL mode 2, unlike the other downloads. The callback runs only if the bundle's main
		// asset is a GameObject, and the first object loaded under a name stays cached.
		using (WWW www = new WWW(XMLManager.GetUrl("Model\\" + modelName, 2)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
			}

			AssetBundle bundle = www.assetBundle;
			GameObject go = bundle.mainAsset as GameObject;
			bundle.Unload(false);

			if (null != go)
			{
				if (!GameManager.Model.ContainsKey(modelName))
				{
					GameManager.Model.Add(modelName, go);
				}

				action(go);
				go = null;
			}
		}
	}

	// 加载图集资源
	public static IEnumerator DownLoadAtlasAsset(string name, System.Action<GameObject> action)
	{
		using (WWW www = new WWW(XMLManager.GetUrl("Atlas/" + name, 1)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
			}

			// This bundle is not unloaded here, unlike the other loaders.
			AssetBundle bundle = www.assetBundle;
			GameObject obj = bundle.mainAsset as GameObject;
			action(obj);
		}
	}

	// 加载纹理数据
	public static IEnumerator DownTextureAsset(string name, System.Action<Dictionary<string, Texture2D>, string> action)
	{
		using (WWW www = new WWW(XMLManager.GetUrl(name, 1)))
		{
			yield return www;
			if (www.error != null)
			{
				Debugger.LogError("加载资源异常信息：" + www.error);
			}

			AssetBundle bundle = www.assetBundle;
			UnityEngine.Object[] obj = bundle.LoadAll();

			Dictionary<string, Texture2D> texs = new Dictionary<string, Texture2D>();

			for (int i = 0; i < obj.Length; i++)
			{
				// Every object in the bundle is keyed by its name. A repeated name makes Add
				// throw, and a non-texture object is stored as null by the as cast.
				texs.Add(obj[i].name, obj[i] as Texture2D);
			}

			bundle.Unload(false);

			// The requested name is passed back so one handler can serve several texture
			// downloads.
			action(texs, name);
		}
	}
}
