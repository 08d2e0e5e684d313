/*
 * Generic base class for single-instance MonoBehaviours. Instance uses the cached object,
 * otherwise finds one in the scene, otherwise creates a new GameObject with the component. Once an
 * instance is destroyed or the application quits, Instance returns null from then on.
 */
using UnityEngine;
using System;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	
	private static T _instance;
	private static bool applicationIsQuitting = false;
	
	protected SA_Singleton() {
	}

	/// <summary>
	/// Older lowercase alias that simply returns Instance.
	/// </summary>
	[Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return Instance;
		}
	}
		
	public static T Instance {
		get {
			// The flag is set by any OnDestroy, including an ordinary scene unload, not just on
			// quit. After that, no new instance is created.
			if(applicationIsQuitting) {
				return null;
			}

			if(_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
					
				if(_instance == null) {
					// The created object is named after the concrete type, for example the name of
					// the subclass.
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				} 
			} 
			
			return _instance;
		}
	}


	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}


	/// <summary>
	/// Unity's == treats a destroyed object as null. So this reports true right after destruction,
	/// even before OnDestroy clears the field.
	/// </summary>
	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}

	protected virtual void OnDestroy() {
		_instance =  null;
		applicationIsQuitting = true;
	}

	
	protected virtual void OnApplicationQuit() {
		_instance =  null;
		applicationIsQuitting = true;
	}
		
	
	
}
