// Stand-in for the Boo runtime's helper (Boo.Lang.dll), which the decompiled animators call to join text.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object a, object b) {
			return string.Concat(a, b);
		}
	}
}
