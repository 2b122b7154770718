// A small working replacement of the UnityScript runtime's UnityRuntimeServices.Invoke, which scripts
// converted from UnityScript call (NuGet serves no UnityScript runtime): it calls the named public method,
// and, as a UnityScript call of a function that yields does, starts a returned routine as a coroutine
// on a target of the script base type.
using System;
using System.Collections;
using UnityEngine;

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) {
			object result = target.GetType().GetMethod(name).Invoke(target, args);
			if(result is IEnumerator routine && scriptBaseType.IsInstanceOfType(target))
				((MonoBehaviour)target).StartCoroutine(routine);
			return result;
		}
	}
}
