using System;
using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	public static class MarshalEx
	{
		public static object[] PtrToStructureArray(IntPtr pData, Type oType, int iCount)
		{
			object[] aItems = new object[iCount];
			int iSize = Marshal.SizeOf(oType);
			for (int i = 0; i < iCount; i++)
				aItems[i] = Marshal.PtrToStructure(new IntPtr(pData.ToInt64() + i * iSize), oType);
			return aItems;
		}

		public static void StructureArrayToPtr(IntPtr pData, object[] aItems)
		{
			for (int i = 0; i < aItems.Length; i++)
			{
				int iSize = Marshal.SizeOf(aItems[i].GetType());
				Marshal.StructureToPtr(aItems[i], new IntPtr(pData.ToInt64() + i * iSize), false);
			}
		}

		public static int ReleaseComObject(object oObject)
		{
			if (oObject != null && Marshal.IsComObject(oObject))
				return Marshal.ReleaseComObject(oObject);
			return 0;
		}
	}
}
