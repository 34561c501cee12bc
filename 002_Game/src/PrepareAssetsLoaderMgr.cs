/*
 * Drives startup loading. LoadBundleVersion fetches the bundle version XML, registers metadata for
 * each child node and fires bundleVersionLoadComplete. LoadActorLoginAssets and
 * LoadEnterGameAssets download the fixed bundle lists built in Start. Update polls the shared
 * currentLoadItem and currentResourceTask every frame, forwarding progress and firing
 * assetsComplete when a task ends. The login phase also waits for configInitFinish, which is set
 * once the data config bundle has been parsed.
 */
using UnityEngine;
using System.Collections;
using System.Security;
using System.Collections.Generic;
using Mono.Xml;
using Engine;

public class LoadAssetItem
{
	/// <summary>
	/// 地址
	/// </summary>
	public string url;

	/// <summary>
	/// 子列信息
	/// </summary>
	public List<LoadAssetItem> subItems;

	/// <summary>
	/// 僅供查錯用
	/// </summary>
	public bool debug;

	// fields
	private bool _isFinish;
	private float _percent;

	/// <summary>
	/// Setting true forces the stored percent to 1; setting false leaves the stored percent
	/// unchanged.
	/// </summary>
	public bool isFinish{
		set{
			_isFinish = value;
			if(_isFinish) this._percent = 1f;
		}
		get{
			return _isFinish;
		}
	}

	/// <summary>
	/// A finished item reports 1. With children it reports their mean, recursively: children at 0.5
	/// and 1 give 0.75. A non-null but empty list divides 0 by 0 and gives NaN. The setter only
	/// stores _percent, which is ignored while subItems is non-null.
	/// </summary>
	public float percent
	{
		get
		{
			if(_isFinish) return 1f;
			if(subItems != null)
			{
				float count = (float)subItems.Count;
				float result = 0f;
				for(int i=0;i<subItems.Count;i++)
				{
					result += subItems[i].percent;
				}
				return result/count;
			}
			return _percent;
		}
		set
		{
			_percent = value;
		}
	}

	/// <summary>
	/// The list is created on first use; the child is appended and returned so the caller can set
	/// its url.
	/// </summary>
	public LoadAssetItem CreateSubAssetItem()
	{
		if(subItems == null) subItems = new List<LoadAssetItem>();
		LoadAssetItem item = new LoadAssetItem();
		subItems.Add(item);
		return item;
	}
}

/// <summary>
/// 负责下载预加载表资源、上载登陆资源
/// </summary>
public class PrepareAssetsLoaderMgr : MonoBehaviour {

	public delegate void BundleVersionLoadComplete();
	public delegate void BundleVersionLoadProgress(LoadAssetItem url);
	public delegate void AssetsComplete();
	public delegate void AssetsProgress(float percent);

	// functions
	/// <summary>
	/// 版本表下载完成
	/// </summary>
	public BundleVersionLoadComplete bundleVersionLoadComplete;
	/// <summary>
	/// 版本表下载进度
	/// </summary>
	public BundleVersionLoadProgress bundleVersionLoadProgress;
	/// <summary>
	/// 资源下载完成
	/// </summary>
	public AssetsComplete assetsComplete;
	/// <summary>
	/// 资源下载进度
	/// </summary>
	public AssetsProgress assetsProgress;

	// fields
	WWW bundleWWW;
	LoadAssetItem currentLoadItem;
	LoadAssetItem bundleVersionItem;
	public List<string> actorLoginAssets;
	public List<string> enterGameAssets;
	ResourceDownloadTask currentResourceTask;

	public bool isLoadActorLoginAsset = false;
	public bool isLoadEnterGameAsset = false;

	bool enterGameAssetLoadBackground = false;
	bool configInitFinish = false;

	protected void Start () {
		InitLoadURLs();
	}

	public void InitBundleVersion()
	{
		StartCoroutine(LoadBundleVersion());
	}

	// 加载版本列表
	IEnumerator LoadBundleVersion () {
		bundleVersionItem = new LoadAssetItem();
		bundleVersionItem.url = ResourceManager.bundleVersionPath;
		bundleVersionItem.percent = 0f;
		bundleVersionItem.isFinish = false;
		// Pointing currentLoadItem here lets Update blend download progress into this item.
		currentLoadItem = bundleVersionItem;

		bundleWWW = new WWW(ResourceManager.bundleVersionPath);
		yield return bundleWWW;
		// On error the coroutine ends without invoking bundleVersionLoadComplete.
		if(!string.IsNullOrEmpty(bundleWWW.error))
		{
			Debug.Log(ResourceManager.bundleVersionPath + "加载版本文件出错：" + bundleWWW.error);
			yield break;
		}
		
		var reader = new SecurityParser();
		reader.LoadXml(bundleWWW.text);
		
		var document = reader.ToXml();
		var nodes = document.Children;
		if (nodes == null || nodes.Count == 0) yield break;
		
		int i = 0;
		int total = nodes.Count;
		int splitCount = 0;
		for (int j = 0; j < nodes.Count; j++)
		{
			var element = nodes[j] as System.Security.SecurityElement;
			
			ResourceManager.Instance.CreateResourceMetaData(element, element.Attribute("path"));
			
			i++;
			splitCount++;
			// Progress is the parsed fraction: 250 of 1000 nodes gives 0.25.
			bundleVersionItem.percent = (float)i / (float)total;
			// Yielding once every 100 nodes spreads the parse over several frames.
			if(splitCount == 100)
			{
				splitCount = 0;
				yield return 0;
			}
		}
		
		bundleVersionItem.isFinish = true;
		Debug.Log("版本配置解析完成");
		if(bundleVersionLoadComplete != null)
		{
			bundleVersionLoadComplete();
		}
		
		bundleWWW.Dispose();
		bundleWWW = null;
		currentLoadItem = null;
	}

	// 读取配表UI
	void InitLoadURLs()
	{
		enterGameAssets = new List<string>();
		enterGameAssets.Add(URLConst.UI_MAIN);
		enterGameAssets.Add(URLConst.UI_FIGHT);

		actorLoginAssets = new List<string>();
		actorLoginAssets.Add(URLConst.SHADER_CONFIG);
		actorLoginAssets.Add(URLConst.DATA_CONFIG);
	}

	public void LoadActorLoginAssets()
	{
		GameConfig.AddSchedule(GameDefine.SC_LOAD_GAME_PRE_SOURCE);
		Debug.Log ("加载登录资源");
		isLoadActorLoginAsset = true;
		// Parsing happens in the per-item callback, so each bundle is handled as soon as it
		// arrives.
		currentResourceTask = ResourceManager.Instance.DownLoadBundlesExt(actorLoginAssets.ToArray(), OnLoginAssetAllLoaded, OnPerActorLoginAssetLoaded, null, null, null, 100);
	}

	private void OnLoginAssetAllLoaded(object userData)
	{
		// Runs after every login bundle has loaded, so the data config has already been parsed by
		// the per-item callback.
		ResourceManager.Instance.DestoryResource(URLConst.DATA_CONFIG, true, true);
	}

	void OnPerActorLoginAssetLoaded(Resource res, int listCount, int index)
	{
		if(res.BundlePath == URLConst.DATA_CONFIG)
		{
			Debug.Log ("开始解析配置");
			DataManager.Instance.Init();
			// DataManager must be initialised before GetText can supply the text passed to
			// NGUIText.
			NGUIText.Prepare(DataManager.Instance.GetText("ch_text", true));
			AnalyzeXMLDatas();
		}
		else if(res.BundlePath == URLConst.SHADER_CONFIG)
		{
			Debug.Log ("开始解析shader");
			GlobalShader finder = new GlobalShader();
			finder.Init();
			Shaders.finder = finder;
		}
	}

	public void AnalyzeXMLDatas()
	{
		SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("Global.ThreadInit", new object[0]);
		// Update waits for this flag before reporting that login assets are complete.
		configInitFinish = true;
	}

	public void LoadEnterGameAssets(bool isbackground = false)
	{
		enterGameAssetLoadBackground = isbackground;
		// Repeated calls only update the background flag and never start a second download.
		if(!isLoadEnterGameAsset)
		{
			Debug.Log ("加载进入游戏资源");
			isLoadEnterGameAsset = true;
			GameConfig.AddSchedule(GameDefine.SC_LOAD_ENTERGAME_SOURCE);
			currentResourceTask = ResourceManager.Instance.DownLoadBundles(enterGameAssets.ToArray(), null, 100);
		}
	}
	
	public int itemLoadedCount
	{
		get
		{
			int result = 0;
			// The count is 0 or 1 because only the single current task is tracked.
			if(currentResourceTask.IsDownLoaded)
			{
				result += 1;
			}
			return result;
		}
	}
	
	public float itemPercent
	{
		get
		{
			if(!currentResourceTask.IsDownLoaded)
			{
				return currentResourceTask.Progress;
			}
			return 1f;
		}
	}
	
	protected void Update () {
		if(currentLoadItem != null && bundleVersionLoadProgress != null)
		{
			if(currentLoadItem.url == ResourceManager.bundleVersionPath)
			{
				float one = bundleWWW.isDone?1f:bundleWWW.progress;
				// Averages the new reading with the previous percent, so 0.8 downloaded after 0.4
				// gives 0.6. During parsing, isDone makes the reading 1, which pulls the parsed
				// fraction toward 1.
				currentLoadItem.percent = (one + currentLoadItem.percent) / 2;
				bundleVersionLoadProgress(currentLoadItem);
			}
		}
		
		if(currentResourceTask != null)
		{
			if(isLoadActorLoginAsset)
			{
				float pers = currentResourceTask.Progress / 1f;
				if(assetsProgress != null)
				{
					assetsProgress(pers);
				}
				// Both conditions are needed because the download can finish before the data
				// config has been parsed.
				if(currentResourceTask.IsDownLoaded && configInitFinish)
				{
					currentResourceTask = null;
					if(assetsComplete != null)
					{
						assetsComplete();
					}
					isLoadActorLoginAsset = false;
				}
			}
			else if(isLoadEnterGameAsset)
			{
				// A background load sends no progress but still fires assetsComplete.
				if(!enterGameAssetLoadBackground)
				{
					if(assetsProgress != null)
					{
						assetsProgress(itemPercent);
					}
				}
				if(currentResourceTask.IsDownLoaded)
				{
					currentResourceTask = null;
					if(assetsComplete != null)
					{
						assetsComplete();
					}
					isLoadEnterGameAsset = false;
				}
			}
		}
	}
}
