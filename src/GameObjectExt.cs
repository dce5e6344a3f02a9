/*
 * Extension helpers for Unity objects: setting the layer of one object or of a whole hierarchy,
 * destroying every child of a transform, and reparenting with the local transform reset. The
 * MonoBehaviour overload of SetParent takes ParentType flags that choose which parts of the local
 * transform are left as they were.
 */
using UnityEngine;

// Extension Methods - helpers

public static class GameObjectExt 
{
	public static void SetLayers(this GameObject parent, int layer)
	{
		var transform = parent.transform;
		// Passing true includes inactive children, and the result also holds the parent's own
		// transform, so the parent gets the layer too.
		var children = transform.GetComponentsInChildren<Transform>(true);
		foreach (var child in children)
		{
			child.gameObject.SetLayer(layer);
		}
	}

	public static void SetLayer(this GameObject go, int layer)
	{
		go.layer = layer;
	}

	public static void SetLayer(this GameObject go, string name)
	{
		go.layer = LayerMask.NameToLayer(name);
	}

	public static void RemoveChildren(this Transform transform)
	{
		// Counting down from the last index keeps the remaining indices valid even if the child
		// list shrinks during the loop.
		for(int i = transform.childCount -1; i >= 0; i--)
		{
			GameObject.Destroy(transform.GetChild(i).gameObject);
		}
	}

	public static void SetParent(this GameObject go, GameObject parent)
	{
		// A null parent leaves the object untouched. Otherwise it sits at the parent's origin with
		// identity rotation and unit scale.
		if(parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			// Note: this may not be desired...some child objects may want to be a diff layer altogether
			go.layer = parent.layer;
		}
	}

	public static void SetParent(this MonoBehaviour mb, Transform parent, MonoBehaviourExt.ParentType parentType = MonoBehaviourExt.ParentType.Standard)
	{
		mb.transform.parent = parent;
		// A flag only keeps its part when the value is not Standard; for example
		// NoPosition|NoRotation keeps position and rotation but still resets scale.
		if(parentType == MonoBehaviourExt.ParentType.Standard || (parentType & MonoBehaviourExt.ParentType.NoPosition) == 0)
		{
			mb.transform.localPosition = Vector3.zero;
		}
		if(parentType == MonoBehaviourExt.ParentType.Standard || (parentType & MonoBehaviourExt.ParentType.NoRotation) == 0) 
		{
			mb.transform.localRotation = Quaternion.identity;
		}
		if(parentType == MonoBehaviourExt.ParentType.Standard || (parentType & MonoBehaviourExt.ParentType.NoScale) == 0) 
		{
			mb.transform.localScale = Vector3.one;
		}
	}
}
