// Small helpers that keep the scene builders short: objects, labels, buttons, and placeholders for unset fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Static helpers that create objects, components and placeholders for the scene builders.
/// </summary>
public static class Build
{
	/// <summary>
	/// Creates a root object, or a child when parent is given; the object is deactivated only after
	/// its parent and tag are set, so active false leaves an inactive object already placed in the
	/// hierarchy.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Creates a new active object with one new component T and returns that component, so callers
	/// reach the object through its gameObject.
	/// </summary>
	public static T Comp<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		var label = Obj(name, parent, null, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A clickable NGUI button: a collider and a UIButtonMessage that sends function to target.
	public static GameObject Button(string name, GameObject parent, GameObject target, string function, bool active = true)
	{
		var go = Obj(name, parent, null, active);
		go.AddComponent<BoxCollider>();
		var msg = go.AddComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = function;
		return go;
	}

	public static AnimationClip Clip(string name, float length, WrapMode wrap = WrapMode.Once)
	{
		return new AnimationClip { name = name, length = length, wrapMode = wrap };
	}

	/// <summary>
	/// Reuses the object's Animation if it already has one, so calling this twice on one object
	/// adds both sets of clips to the same component. Each clip is added under its own name, and
	/// the first clip becomes the default. With no clips, the default is left unchanged.
	/// </summary>
	public static Animation Anim(GameObject go, params AnimationClip[] clips)
	{
		var anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (var c in clips) anim.AddClip(c, c.name);
		if (clips.Length > 0) anim.clip = clips[0];
		return anim;
	}

	// Fills the component's unset public GameObject/Component fields with blank child objects named after the field,
	// and its unset lists and arrays with count blank children each (count given per field name).
	public static T Fill<T>(T comp, params (string field, int count)[] lists) where T : Component
	{
		var counts = new Dictionary<string, int>();
		foreach (var l in lists) counts[l.field] = l.count;
		// Only public instance fields are considered, so private fields are never filled.
		foreach (var f in comp.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var value = f.GetValue(comp);
			Type ft = f.FieldType;
			if (IsObjectType(ft))
			{
				// A destroyed Unity object is not C# null but tests false, so this check treats it
				// as unset. A field that is already set is kept.
				if (value == null || (value is UnityEngine.Object o && !o)) f.SetValue(comp, Placeholder(ft, f.Name, comp.gameObject));
			}
			else if (counts.TryGetValue(f.Name, out int n))
			{
				// Arrays give their element type and generic types their first type argument, as
				// in List<T>. Any other type, or a list of non-object elements, is skipped.
				// Example: ("particle", 1) on a GameObject[] named particle creates one child,
				// particle0.
				Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : null;
				if (et == null || !IsObjectType(et)) continue;
				var items = new List<object>();
				for (int i = 0; i < n; i++) items.Add(Placeholder(et, f.Name + i, comp.gameObject));
				if (ft.IsArray)
				{
					var arr = Array.CreateInstance(et, n);
					for (int i = 0; i < n; i++) arr.SetValue(items[i], i);
					f.SetValue(comp, arr);
				}
				else
				{
					// The list is created with the field type's parameterless constructor. Unlike
					// single fields, a listed array or list is replaced even if the field already
					// holds one.
					var list = (IList)Activator.CreateInstance(ft);
					foreach (var it in items) list.Add(it);
					f.SetValue(comp, list);
				}
			}
		}
		return comp;
	}

	static bool IsObjectType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

	/// <summary>
	/// Every placeholder is a new child of the component's object. A GameObject field gets that
	/// child, a Transform field gets its transform (which AddComponent cannot add), and any other
	/// component type gets a newly added component.
	/// </summary>
	static object Placeholder(Type t, string name, GameObject parent)
	{
		var go = Obj(name, parent);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}
}
