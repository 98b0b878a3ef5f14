using System.Reflection;

namespace TalneBex.Tests
{
	/// <summary>Reaches a form's private controls and methods by name.</summary>
	public static class CPrivate
	{
		private const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object a_oObject, string a_sField)
		{
			for (System.Type oType = a_oObject.GetType(); oType != null; oType = oType.BaseType)
			{
				FieldInfo oField = oType.GetField(a_sField, FLAGS | BindingFlags.DeclaredOnly);
				if (oField != null)
					return (T)oField.GetValue(a_oObject);
			}
			throw new System.MissingFieldException(a_oObject.GetType().Name, a_sField);
		}

		public static object Call(object a_oObject, string a_sMethod, params object[] a_aoArgs)
		{
			MethodInfo oMethod = a_oObject.GetType().GetMethod(a_sMethod, FLAGS);
			try
			{
				return oMethod.Invoke(a_oObject, a_aoArgs);
			}
			catch (TargetInvocationException eX)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(eX.InnerException).Throw();
				throw;
			}
		}
	}
}
