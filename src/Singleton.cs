/*
 * Gives each derived component type T one static instance reachable through Instance, created on
 * demand on a shared persistent GameObject, plus a helper that runs an action after a coroutine
 * finishes.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;


/// <summary>
/// This Base class is used to make sure any of the newly created derived class will only have one instance of it.
/// </summary> 


public class Singleton<T> : MonoBehaviour where T : class
{
				static protected T _instance;


				public void ExecuteAfterCoroutine(IEnumerator coroutine,System.Action action)
				{
 			   			StartCoroutine(ExecuteAfterCoroutineActual(coroutine,action));
				}

				public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine,System.Action action)
				{
						yield return StartCoroutine(coroutine);
						action();
				}




				public Singleton ()
				{
								// Each construction overwrites the stored instance, so the most
								// recently constructed component of T is the one returned.
								_instance = this as T;
				}

				static public T Instance {
								get {
												if (_instance == null) {
																// Added to the "-SingletonManager" object, which
																// survives scene loads, so an instance created on
																// demand persists too.
																_instance = SingletonManager.gameObject.AddComponent (typeof(T)) as T;
												}
												return _instance;
								}
				}

				static public void Instantiate ()
				{
								_instance = Instance;
				}
}

public class SingletonManager
{
				private static GameObject _gameObject = null;

				public static GameObject gameObject {
								get {
												if (_gameObject == null) {
																_gameObject = new GameObject ("-SingletonManager");
																Object.DontDestroyOnLoad (_gameObject);
												}
												return _gameObject;
								}
				}
}
