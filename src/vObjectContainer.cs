using System;
using UnityEngine;

/// <summary>
/// This class creates an empty Transform to store GameObjects (bullets impacts, instatiated objects, etc) 
/// </summary>
public class vObjectContainer : MonoBehaviour
{
    static vObjectContainer instance;
    /// <summary>
    /// Created lazily on first access, so the container exists only once something asks for it.
    /// </summary>
    public static Transform root
    {
        get
        {
            if(!instance)
            {
                // The component is added through the constructor, so GetComponent always finds it
                // here.
                GameObject objectContainer = new GameObject("Object Container", typeof(vObjectContainer));
                instance = objectContainer.GetComponent<vObjectContainer>();
            }
            return instance.transform;
        }
    }
}
