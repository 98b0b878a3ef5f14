using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObroVik.IE;
using Xunit;

namespace TalneBex.Tests
{
	public class FormsTests
	{
		/// <summary>Arguments as the toolbar hands them to the forms that take some.</summary>
		private static object oArgument(Type a_oType)
		{
			if (a_oType == typeof(CToolbarVersion)) return new CToolbarVersion(26, "1.9.5026 (Beta)");
			if (a_oType == typeof(CAds)) return new CAds();
			if (a_oType == typeof(CNewsPlugin)) return new CNewsPlugin(null);
			if (a_oType == typeof(string)) return "Error 500";
			throw new ArgumentException(a_oType.Name);
		}

		[Fact]
		public void EveryFormOpensAndCloses()
		{
			using (new CRegistryScope())
			{
				IEToolbar oToolbar = new IEToolbar();
				List<string> aOpened = new List<string>();
				Type[] aoForms = typeof(IEToolbar).Assembly.GetTypes()
					.Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.Name).ToArray();
				Assert.True(aoForms.Length >= 25, aoForms.Length + " forms");
				foreach (Type oType in aoForms)
				{
					ConstructorInfo oConstructor = oType.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
					Form oForm = (Form)oConstructor.Invoke(oConstructor.GetParameters().Select(p => oArgument(p.ParameterType)).ToArray());
					try
					{
						oForm.Show();
						// Forms that fetch on opening report back (failing offline) while open.
						CToolbarBrowser.Pump(() => false, 300);
						Assert.True(oForm.Visible, oType.Name);
						aOpened.Add(oType.Name);
					}
					finally
					{
						oForm.Close();
						oForm.Dispose();
					}
					Assert.True(oForm.IsDisposed, oType.Name);
				}
				Assert.Equal(aoForms.Length, aOpened.Count);
				oToolbar.Dispose();
			}
		}
	}
}
