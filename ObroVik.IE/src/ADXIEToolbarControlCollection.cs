using System.Collections;

namespace ObroVik.IE
{
	public class ADXIEToolbarControlCollection : CollectionBase
	{
		public int Add(ADXIEToolbarControl oControl)
		{
			oControl.SetCollection(this);
			return InnerList.Add(oControl);
		}

		public void Remove(ADXIEToolbarControl oControl)
		{
			InnerList.Remove(oControl);
		}
	}
}
