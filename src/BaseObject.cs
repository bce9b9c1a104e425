/*
 * Caches a MonoBehaviour's transform in Awake and reads and writes its local scale through that
 * cache.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour
{
	Transform cachetransform;

	protected virtual void Awake()
	{
		cachetransform = transform;
	}

	public Vector3 LocalScale
	{
		get { return cachetransform.localScale; }
		set { cachetransform.localScale = value; }
	}
}
