// Stand-in for the browser's interop assembly (namespace Interop.SHDocVw): the browser object
// with the members that the code calls (the framework reads Document by name).
namespace Interop.SHDocVw
{
	public interface WebBrowser
	{
		string LocationURL { get; }
		object Document { get; }
		void Stop();
		void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
	}
}
