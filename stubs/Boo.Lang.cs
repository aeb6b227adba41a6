// Stand-in for Boo.Lang's runtime, which no registry serves: only the member that Tudo calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Joins the two operands as text, as UnityScript's + does when one of them is a string.
		/// </summary>
		public static string op_Addition(object left, object right)
		{
			return string.Concat(left, right);
		}
	}
}
