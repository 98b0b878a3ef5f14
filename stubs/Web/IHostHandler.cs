// Stands in for: the internet. One group of hosts that the stand-in answers.
namespace StubWeb
{
	public interface IHostHandler
	{
		/// <summary>True when this handler answers the host (lower case, without port).</summary>
		bool bHandles( string a_sHost );

		/// <summary>The answer, or null when the path is not one that the code calls.</summary>
		CHttpResponse oHandle( CHttpRequest a_oRequest );
	}
}
