/*
 * Keeps one shared instance per subclass, looked up in the scene on first use; an Awake on any
 * other copy destroys that component, not its GameObject.
 */
using UnityEngine;

public class SingletonMonoBehaviourFast<T> : MonoBehaviour where T : SingletonMonoBehaviourFast<T>
{
	protected static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		/*重複したインスタンスは破棄*/
		if (Instance != this) {
			Destroy(this);
		}
	}
}
