using UnityEngine;

/// <summary>
/// MonoBehaviour with one live instance per type, reachable through the static instance.
/// </summary>
public class SinglentonMonoBehaviour<T> : MonoBehaviour, ISinglentonMonoBehaviour where T : SinglentonMonoBehaviour<T>
{
	public static T instance { get; private set; }

	public bool isSinglentonObject
	{
		get
		{
			return SinglentonMonoBehaviour<T>.instance == this;
		}
	}

	protected virtual void Awake()
	{
		SinglentonMonoBehaviour<T>.instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		if (SinglentonMonoBehaviour<T>.instance == this)
		{
			SinglentonMonoBehaviour<T>.instance = null;
		}
	}
}
