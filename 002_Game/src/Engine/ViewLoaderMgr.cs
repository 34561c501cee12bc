/*
 * Runs view bundle loads one at a time. Load hands back a resource whose load is already complete
 * at once; otherwise it queues a ViewLoadItem and starts the queue if nothing is running.
 * LoadNextViewItem takes the head of the queue, shows a waiting circle and starts the download.
 * DownLoadComplete closes the circle, invokes the callback, calls DestoryResource on the bundle
 * and moves on. _isLoading is the flag that blocks a second concurrent start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Engine
{
    public class ViewLoaderMgr : Singleton<ViewLoaderMgr>
    {
		#region variable

		private bool _isLoading = false;
		protected List<ViewLoadItem> loadItemList = new List<ViewLoadItem>();

		#endregion
			
		#region function
			
		public void Load(string url, Action<Resource> callBack)
		{
			if (ResourceManager.Instance.IsWholeDone(url)) 
			{
				Resource result = ResourceManager.Instance.GetResource(url);
				callBack(result);
			}
			else
			{
				ViewLoadItem item = new ViewLoadItem();
				// The Resource object is taken now and is what the callback later receives.
				item._currentRes = ResourceManager.Instance.GetResource(url);
				item._callBack = callBack;
				item._url = url;
				this.loadItemList.Add(item);
				
				if(!this._isLoading)
				{
					LoadNextViewItem();
				}
			}
		}
		
		/// <summary>
		/// 读UI
		/// </summary>
		void LoadNextViewItem()
		{
			if(this.loadItemList.Count > 0)
			{
				this._isLoading = true;
				ViewLoadItem item = this.loadItemList[0];
				// Removing the head before the download starts means a later Load only appends
				// behind it.
				this.loadItemList.RemoveAt(0);
                DefaultUI.ShowWaitingCircle(false);
				ResourceManager.Instance.DownLoadBundle(item._url, DownLoadComplete, item, 500);
				
			}
		}
		
		void DownLoadComplete(object userData)
		{
			ViewLoadItem item = userData as ViewLoadItem;
            DefaultUI.CloseWaitingCircle();
			this._isLoading = false;
			if(item._callBack != null)
			{
				item._callBack(item._currentRes);
			}
			// The callback runs before DestoryResource is called on the bundle path, so it sees
			// the resource before that call.
			ResourceManager.Instance.DestoryResource(item._currentRes.BundlePath, false, true);
			LoadNextViewItem();
		}

		#endregion
		
		#region class
		
		public class ViewLoadItem
		{
			public Action<Resource> _callBack;
			public Resource _currentRes;
			public string _url;
		}

		#endregion
    }
}
