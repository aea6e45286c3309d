/*
 * Keeps reusable instances of one Resources prefab under a parent object named Pool[name]. Init
 * must run first to record the resource name and look for an existing parent in the scene.
 * Populate then either adopts that parent's children or builds a new parent, and trims or tops up
 * the children to the requested size, leaving all of them inactive. Next hands out the first
 * inactive pooled object, or instantiates a new one if none is free. Reset deactivates every
 * pooled object, reparents it and lets IResetComponent clean it up.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using com.elroria.ggLog;

public class GameObjectPool
{
	private List<GameObject> _pool;
	private string _baseObjectName;
	private GameObject _parent;
    private bool _initialized;

    public GameObjectPool()
    {
        _pool = new List<GameObject>();
    }

    public void Init(string resourceName)
    {
        // Later calls are ignored, so the resource name stays fixed after the first Init.
        if (!_initialized)
        {
            _baseObjectName = resourceName;
            _parent = GameObject.Find("Pool[" + _baseObjectName + "]");
            _initialized = true;
        }
    }

	/// <summary>
	/// Will populate the pool with the given number of elements
	/// </summary>
	/// <param name="size">The amount of elements that will be populated into the pool</param>
	public void Populate(int size)
	{
        if (!_initialized)
        {
            throw new System.Exception("Trying to populate pool without Init()");
        }

		if (_parent != null) 
		{
			// An existing parent's children replace the pool list and are each deactivated.
			_pool.Clear();
			int children = _parent.transform.childCount;
			for (int i = 0; i < children; i++)
			{
				AddChildToPool(_parent.transform, i);
			}
		}
		else
		{
			_parent = Create(_baseObjectName, size);
		}

		// Surplus children are always removed from index 0, because DestroyChild detaches each one
		// first and the next shifts down into that slot; 8 children and a size of 5 remove 3.
		int childCount = Mathf.Max(0, _parent.transform.childCount - size);
		for (int i = 0; i < childCount; i++) 
		{
			DestroyChild(_parent.transform, 0);
		}

		// When Create has just built the parent with size children, this count is 0.
		int createMore = Mathf.Max(0, (size - _parent.transform.childCount));
		GameObject baseGameObject = Resources.Load(_baseObjectName) as GameObject;
		for (int i = 0; i < createMore; i++) 
		{
			CreateChild(_parent.transform, baseGameObject);
		}
	}

	private void AddChildToPool(Transform parent, int childIndex)
	{
		GameObject child = parent.GetChild(childIndex).gameObject;
		child.SetActive(false);
		_pool.Add(child);
	}

	private void DestroyChild(Transform parent, int childIndex)
	{
		GameObject child = parent.GetChild(childIndex).gameObject;
		child.transform.parent = null;

		if (_pool.Contains(child)) 
		{
			_pool.Remove(child);
		}

		GameObject.Destroy(child);
	}

	private void CreateChild(Transform parent, GameObject baseObject)
	{
		GameObject child = GameObject.Instantiate(baseObject) as GameObject;
		child.SetActive(false);

		child.transform.SetParent(parent);
		_pool.Add(child);
	}

	/// <summary>
	/// Create the specified poolName and size.
	/// </summary>
	/// <param name="poolName">Pool name.</param>
	/// <param name="size">Size.</param>
	protected GameObject Create(string poolName, int size)
	{
		GameObject parent = new GameObject("Pool[" + poolName + "]");

		GameObject baseObject = Resources.Load(_baseObjectName) as GameObject;

		GGLog.Log("Create Pool[" + poolName + "]", LogMessageType.BOARD);

		for (int i = 0; i < size; i++)
		{
			CreateChild(parent.transform, baseObject);
		}

		return parent;
	}

	public void Free()
	{
		// Destroys every child but keeps the parent, and like Populate it needs Init first.
		this.Populate(0);
	}

	public GameObject Next() 
	{
		if (_parent == null)
		{
			_parent = new GameObject("Pool[" + _baseObjectName + "]");
		}

		// activeSelf marks an object as in use, and destroyed entries compare equal to null under
		// Unity's operator, so they are skipped.
		GameObject go = _pool.FirstOrDefault(gameObject => gameObject != null && !gameObject.activeSelf);

		if (go == null) 
		{
			// Objects created here are not placed under the parent until Reset reparents them.
			go = GameObject.Instantiate(Resources.Load(_baseObjectName)) as GameObject;
			_pool.Add(go);
		}

		go.SetActive(true);

		return go;
	}

	public void Reset() 
	{
		int size = _pool.Count;
		for (int i = 0; i < size; i++) 
		{
			_pool[i].SetActive(false);
			_pool[i].transform.SetParent(_parent.transform);
			IResetComponent resetComponent = _pool[i].GetComponent<IResetComponent>();
			if (resetComponent != null) {
				resetComponent.OnReset();
			}
		}
	}
}
