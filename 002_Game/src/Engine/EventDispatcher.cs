/*
 * Keeps, for each event name, a list of C# delegates and a list of Lua functions, and invokes them
 * on dispatch. Every Add overload funnels into one of two RegisterEventListener methods, one per
 * dictionary. These create the dictionary and the list lazily and skip a listener that is already
 * present. Each Dispatch first calls every Lua listener for the name with the same arguments, then
 * calls the C# delegates. Removal builds a fresh list instead of editing the old one, so a
 * dispatch loop that already holds the old list keeps iterating it unchanged.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace Engine
{
	public class EventDispatcher
	{
		/// <summary>
		/// Both dictionaries stay null until the first registration, and RemoveEventListeners with
		/// no argument sets both back to null.
		/// </summary>
		private Dictionary<string, List<Delegate>> mEventListeners;
		private Dictionary<string, List<LuaInterface.LuaFunction>> mEventLuaListeners;

		public EventDispatcher() {}

		/// <summary>
		/// 增加监听函数
		/// </summary>
		/// <param name="type">监听类型</param>
		/// <param name="listener">监听回调</param>
		public void AddEventListener(string type, LuaInterface.LuaFunction listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener(string type, EventCallback listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener<T1> (string type, EventCallback<T1> listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener<T1, T2> (string type, EventCallback<T1, T2> listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener<T1, T2, T3> (string type, EventCallback<T1, T2, T3> listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener<T1, T2, T3, T4> (string type, EventCallback<T1, T2, T3, T4> listener)
		{
			RegisterEventListener(type, listener);
		}

		public void AddEventListener<T1, T2, T3, T4, T5> (string type, EventCallback<T1, T2, T3, T4, T5> listener)
		{
			RegisterEventListener(type, listener);
		}

		/// <summary>
		/// 添加监听器
		/// </summary>
		private void RegisterEventListener(string type, LuaInterface.LuaFunction listener)
		{
			if (mEventLuaListeners == null)
			{
				mEventLuaListeners = new Dictionary<string, List<LuaInterface.LuaFunction>>();
			}

			if (!mEventLuaListeners.ContainsKey(type))
			{ 
				mEventLuaListeners[type] = new List<LuaInterface.LuaFunction>();
				mEventLuaListeners[type].Add(listener);
			}
			else
			{
				List< LuaInterface.LuaFunction > listeners = mEventLuaListeners[ type ];

				// Contains prevents a second identical registration for the same type, so dispatch
				// calls that function once.
				if(!listeners.Contains(listener))
				{
					listeners.Add(listener);
				}
			}
		}
		
		/// <summary>
		/// 添加监听器
		/// </summary>
		private void RegisterEventListener(string type, System.Delegate listener)
		{
			if (mEventListeners == null)
			{
				mEventListeners = new Dictionary<string, List<Delegate>>();
			}
			
			if (!mEventListeners.ContainsKey(type))
			{ 
				mEventListeners[type] = new List<System.Delegate>();
				mEventListeners[type].Add(listener);
			}
			else
			{
				List<System.Delegate> listeners = mEventListeners[type];

				// Delegate equality compares target and method, so adding the same method group
				// twice for one type keeps a single entry.
				if (!listeners.Contains(listener))
				{
					listeners.Add(listener);
				}
            }
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener(string type, LuaInterface.LuaFunction listener)
		{
            DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener(string type, EventCallback listener)
		{
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener<T1>(string type, EventCallback<T1> listener)
        {
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener<T1, T2>(string type, EventCallback<T1, T2> listener)
		{
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener<T1, T2, T3>(string type, EventCallback<T1, T2, T3> listener)
		{
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener<T1, T2, T3, T4>(string type, EventCallback<T1, T2, T3, T4> listener)
		{
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		public void RemoveEventListener<T1, T2, T3, T4, T5>(string type, EventCallback<T1, T2, T3, T4, T5> listener)
		{
			DeleteEventListener(type, listener);
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		private void DeleteEventListener(string type, LuaInterface.LuaFunction listener)
		{
			if (mEventLuaListeners != null && mEventLuaListeners.ContainsKey(type))
			{
				List<LuaInterface.LuaFunction> listenerList = mEventLuaListeners[type];
				// The list is rebuilt without the matching entries instead of being changed in
				// place, so a dispatch loop holding the old list and its count is unaffected.
				int count = listenerList.Count;
				List<LuaInterface.LuaFunction> list = new List<LuaInterface.LuaFunction>();
				
				for (int i = 0; i < count; i++)
				{
					if (listenerList[i] != listener)
					{
						list.Add(listenerList[i]);
					}
				}
				
				mEventLuaListeners[type] = list;
			}
		}
		
		/// <summary>
		/// 移除侦听器
		/// </summary>
		private void DeleteEventListener(string type, System.Delegate listener)
		{
			if (mEventListeners != null && mEventListeners.ContainsKey(type))
            {
                List<System.Delegate> listenerList = mEventListeners[type];
				int count = listenerList.Count;
                List<System.Delegate> list = new List<System.Delegate>();
				
				for (int i = 0; i < count; i++)
                { 
					// System.Delegate's != operator compares by value, so a new delegate for the
					// same method and target still matches; every matching entry is dropped.
					if (listenerList[i] != listener)
                    {
                        list.Add(listenerList[i]);
                    }
                }
				
				// The key stays in the dictionary even when the list becomes empty, which is why
				// HasEventListener checks Count.
				mEventListeners[type] = list;
            }
		}
		
		/// <summary>
		/// 移除所有监听器
		/// </summary>
		public void RemoveEventListeners(string type = null)
		{
			// With a type, only that type is removed from each dictionary; with null, both
			// dictionaries are discarded.
			if ( type != null && mEventListeners != null )
			{
                mEventListeners.Remove(type);
            }
			else
			{
				mEventListeners = null;
			}

			if ( type != null && mEventLuaListeners != null )
			{
				mEventLuaListeners.Remove(type);
			}
			else if ( type == null )
			{
				mEventLuaListeners = null;
			}
		}
		
		// 调用监听

        void DispatchLuaEvent(string type, params object[] args)
        {
            // This private helper is shared by LuaDispatch and every Dispatch overload, and it
            // does nothing when no Lua listener exists for the type.
            if (mEventLuaListeners == null || !mEventLuaListeners.ContainsKey(type)) return;

            List<LuaInterface.LuaFunction> list = mEventLuaListeners != null ? mEventLuaListeners[type] : null;
            int count = list == null ? 0 : list.Count;

            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        LuaInterface.LuaFunction callback = list[i];
                        // The args array is passed as is, so Dispatch<int>("X", 5) calls each Lua
                        // function with the single argument 5.
                        callback.Call(args);
                    }
                    catch (Exception e)
                    {
                        // The exception is caught for each callback, so one failing Lua function
                        // does not stop the rest.
                        Extensions.LogError("执行函数报错" + e.Message + "\n" + e.StackTrace);
                    }
                }
            }
        }

		/// <summary>
		/// Only Lua listeners are reached here; C# delegates registered under the same type are not
		/// called.
		/// </summary>
		public void LuaDispatch (string type, params object[] parms)
		{
            DispatchLuaEvent(type, parms);
		}
		
		public void Dispatch (string type)
        {
            // Lua listeners run before C# ones, and both are looked up by the same type string;
            // the early return below happens only after Lua has been served.
            DispatchLuaEvent(type);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			// Count is captured before the loop, so a listener added during dispatch is appended
			// to this same list but is not called until the next dispatch.
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						// There is no null check here, so an entry registered with another arity
						// throws on the call; the catch logs it and the loop moves on to the next
						// listener.
						EventCallback callback = list[i] as EventCallback;
						callback();
					}
					catch(Exception e)
					{
						Extensions.LogError("type " + type);
						Extensions.LogError("执行函数报错" + e.Message + "\n" + e.StackTrace);
					}
				}
			}
        }

		public void Dispatch<T1> (string type, T1 t1)
		{
            DispatchLuaEvent(type, t1);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						// The as cast yields null for listeners registered under this type with a
						// different arity, and those listeners are skipped silently.
						EventCallback<T1> callback = list[i] as EventCallback<T1>;
						if (callback != null){
							callback(t1);
                        }
					}
					catch(Exception e)
					{
                        // Rethrowing ends the loop, so later listeners for this type are not
                        // called and the exception reaches the caller of Dispatch.
                        throw e;
					}
				}
			}
        }
		
		public void Dispatch<T1, T2> (string type, T1 t1, T2 t2)
		{
            DispatchLuaEvent(type, t1, t2);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						// The same arity filter applies: only EventCallback<T1, T2> entries
						// receive this dispatch.
						EventCallback<T1, T2> callback = list[i] as EventCallback<T1, T2>;
						if (callback != null)
                        {
							callback(t1, t2);
						}
					}
					catch(Exception e)
					{
                        throw e;
                    }
				}
			}
        }

		public void Dispatch<T1, T2, T3> (string type, T1 t1, T2 t2, T3 t3)
		{
            DispatchLuaEvent(type, t1, t2, t3);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						EventCallback<T1, T2, T3> callback = list[i] as EventCallback<T1, T2, T3>;
						if (callback != null)
                        {
							callback(t1, t2, t3);
						}
					}
					catch(Exception e)
					{
                        // As in the other generic forms, a listener's exception stops the
                        // remaining listeners and propagates.
                        throw e;
					}
				}
			}
        }

		public void Dispatch<T1, T2, T3, T4> (string type, T1 t1, T2 t2, T3 t3, T4 t4)
		{
            DispatchLuaEvent(type, t1, t2, t3, t4);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						EventCallback<T1, T2, T3, T4> callback = list[i] as EventCallback<T1, T2, T3, T4>;
						if (callback != null)
                        {
							callback(t1, t2, t3, t4);
						}
					}
					catch(Exception e)
					{
                        throw e;
					}
				}
            }
        }
		
		public void Dispatch<T1, T2, T3, T4, T5> (string type, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
		{
            DispatchLuaEvent(type, t1, t2, t3, t4, t5);
            if (mEventListeners == null || !mEventListeners.ContainsKey(type)) return;

            List<System.Delegate> list = mEventListeners != null ? mEventListeners[type] : null;
			int count = list == null ? 0 : list.Count;
			
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					try
					{
						EventCallback<T1, T2, T3, T4, T5> callback = list[i] as EventCallback<T1, T2, T3, T4, T5>;
						if (callback != null)
                        {
							callback(t1, t2, t3, t4, t5);
						}
					}
					catch(Exception e)
					{
                        throw e;
					}
				}
            }
		}
		
		/// <summary>
		/// Only C# delegates are checked; a type with only Lua listeners reports false.
		/// </summary>
		public bool HasEventListener (string type)
		{
			List<System.Delegate> list = null;
			if (mEventListeners != null)
			{
				mEventListeners.TryGetValue(type, out list);
			}
			// A key left with an empty list after removal counts as having no listener.
			return list != null ? list.Count != 0 : false;
		}
		
	}
}
