// A small working replacement of the Boo runtime's RuntimeServices.SetProperty, which scripts converted
// from UnityScript call (NuGet serves no Boo runtime): it sets the named public field or property.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static void SetProperty(object target, string name, object value) {
			var field = target.GetType().GetField(name);
			if(field != null)
				field.SetValue(target, value);
			else
				target.GetType().GetProperty(name).SetValue(target, value);
		}
	}
}
