/*
 * Keeps a stack of inactive copies of one prefab, built in Start as children of this object, so
 * Start must run before Pop or Push. Pop activates a copy and hands it out, and Push deactivates
 * one and returns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool : MonoBehaviour
{
    [SerializeField]
    private short count = 0;
    [SerializeField]
    private bool isResizable = false;
    [SerializeField]
    private GameObject obj = null;

    private Stack<GameObject> stackPool = null;

    private void Start()
    {
        stackPool = new Stack<GameObject>(count);

        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(this.obj);

            obj.transform.SetParent(transform);
            // The flag only resets each copy's scale to one after parenting. It does not let the
            // pool grow.
            if (isResizable)
            {
                obj.transform.localScale = Vector3.one;
            }
            obj.SetActive(false);

            stackPool.Push(obj);
        }
    }

    public GameObject Pop()
    {
        // An empty pool returns null instead of creating more copies, so callers must handle null.
        if (stackPool.Count < 1)
        {
            return null;
        }

        GameObject pooledObj = stackPool.Pop();

        if (pooledObj)
        {
            pooledObj.SetActive(true);
        }

        return pooledObj;
    }

    public void Push(GameObject pooledObj)
    {
        pooledObj.SetActive(false);
        stackPool.Push(pooledObj);
    }
}
