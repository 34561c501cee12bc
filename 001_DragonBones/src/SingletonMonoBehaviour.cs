/*
 * Base class that gives each subclass T one live instance through Instance and Exists. Awake
 * registers the first instance, which survives scene loads, and throws when another T awakes.
 * OnDestroy clears the registration only for the registered instance, and AddComponent reuses an
 * existing component before adding one.
 */
using UnityEngine;
using System;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
    private static T uniqueInstance;
    public static bool Exists { get; private set; }

    public static T Instance {
        get {
            return uniqueInstance;
        }
    }

    protected virtual void Awake() {
        DontDestroyOnLoad(this);

        if (uniqueInstance == null) {
            uniqueInstance = this as T;
            Exists = true;
        } else if (uniqueInstance != this) {
            throw new System.InvalidOperationException("Cannot have two instances of a SingletonMonoBehaviour : " + typeof(T) + ".");
        }
    }

    protected virtual void OnDestroy() {
        if (uniqueInstance == this) {
            Exists = false;
            uniqueInstance = null;
        }
    }

    protected S AddComponent<S>() where S : Component {
        S instance = GetComponent<S>();
        if (instance == null) {
            instance = gameObject.AddComponent<S>();
        }
        return instance;
    }
}
