using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.IE
{
	public class IEModuleDesigner : ComponentDocumentDesigner
	{
		internal void ScanBarTypes(ListBox oList)
		{
			ScanTypes(oList, typeof(ADXIEBar));
		}

		internal void ScanToolBarTypes(ListBox oList)
		{
			ScanTypes(oList, typeof(ADXIEToolbar));
		}

		internal void ScanAllTypes(ListBox oList)
		{
			ScanTypes(oList, typeof(ADXIEBar));
			ScanTypes(oList, typeof(ADXIEToolbar));
		}

		internal void ScanResxs(ListBox oList)
		{
			Type oRootType = Component.GetType();
			foreach (string sResource in oRootType.Assembly.GetManifestResourceNames())
			{
				if (!sResource.EndsWith(".resources") || !sResource.StartsWith(oRootType.Namespace + "."))
					continue;
				string sBaseName = sResource.Substring(oRootType.Namespace.Length + 1, sResource.Length - oRootType.Namespace.Length - 11);
				using (Stream oStream = oRootType.Assembly.GetManifestResourceStream(sResource))
				using (ResourceReader oReader = new ResourceReader(oStream))
				{
					foreach (DictionaryEntry oEntry in oReader)
					{
						if (oEntry.Value is Icon)
							oList.Items.Add(sBaseName + "." + oEntry.Key);
					}
				}
			}
		}

		private void ScanTypes(ListBox oList, Type oBaseType)
		{
			ITypeDiscoveryService oService = GetService(typeof(ITypeDiscoveryService)) as ITypeDiscoveryService;
			if (oService == null)
				return;
			foreach (Type oType in oService.GetTypes(oBaseType, false))
			{
				if (oType != oBaseType && !oType.IsAbstract)
					oList.Items.Add(oType.FullName);
			}
		}
	}
}
